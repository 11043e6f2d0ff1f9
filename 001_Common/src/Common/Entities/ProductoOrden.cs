using Common.Entities;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos necesarios para realizar el
    ///     procesamiento de los productos dentro de una orden.
    /// </summary>
    public class ProductoOrden
    {
        /// <summary>
        /// identificador del producto en la orden actual este identificador no se guarda en la base de datos
        /// </summary>
        public int idProductoOrden { get; set; }

        /// <summary>
        ///     Consecutivo de la orden.
        /// </summary>
        public long idOrden { get; set; }

        /// <summary>
        ///     Consecutivo del producto.
        /// </summary>
        public long idProducto { get; set; }

        /// <summary>
        ///     Cantidad solicitada del producto.
        /// </summary>
        public double cantidadSolicitada { get; set; }

        /// <summary>
        ///     Cantidad surtida del producto.
        /// </summary>
        public double cantidadSurtida { get; set; }

        /// <summary>
        ///     Precio de compra actual del producto.
        /// </summary>
        public double precioCompraActual { get; set; }

        /// <summary>
        ///     Precio de compra de la orden.
        /// </summary>
        public double precioCompraOrden { get; set; }

        /// <summary>
        ///     Consecutivo de la sucursal surtidora.
        /// </summary>
        public long idSucursal { get; set; }

        /// <summary>
        ///     Descripcion del producto.
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        ///     Codigo interno del producto.
        /// </summary>
        public string codigoInterno { get; set; }

        /// <summary>
        /// Grouping value shared with the other product line classes.
        /// </summary>
        public int agrupadorPagina { get; set; }
        /// <summary>
        /// A long id, unlike the ProductoVenta object in Producto.productoReferencia.
        /// </summary>
        public long productoReferencia { get; set; }
        public EstatusProductoOrden estatusProducto { get; set; }
        /// <summary>
        /// Int counter with no documented range; defaults to 0.
        /// </summary>
        public int contador { get; set; }
        public double cantidadVenta { get; set; }
        /// <summary>
        /// Sale price kept apart from precioCompraActual and precioCompraOrden.
        /// </summary>
        public double precioVenta { get; set; }
        public double peso { get; set; }
        public string descripcionAlternativa { get; set; }

        #region CONSTRUCTORES

        /// <summary>
        ///     Constructor de la clase para inicializar las variables.
        /// </summary>
        public ProductoOrden()
        {
        }

        #endregion
    }
}
