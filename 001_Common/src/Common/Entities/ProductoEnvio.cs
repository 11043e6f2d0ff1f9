using Common.Utils;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos del Producto Envio.
    /// </summary>
    public class ProductoEnvio
    {
        /// <summary>
        /// Int key, while idRemisionEnvio, idProducto and idSucursal are long.
        /// </summary>
        public int idProductoEnvio { get; set; }

        /// <summary>
        ///     Obtiene o establece el consecutivo de la Remision.
        /// </summary>
        public long idRemisionEnvio { get; set; }

        /// <summary>
        ///     Obtiene o establece el consecutivo del Producto.
        /// </summary>
        public long idProducto { get; set; }

        /// <summary>
        ///     Obtiene o establece la Cantidad de venta del Producto.
        /// </summary>
        public double cantidad { get; set; }

        /// <summary>
        ///     Obtiene o establece la Cantidad de venta del Producto a
        ///     Enviar.
        /// </summary>
        public double cantidadEnviar { get; set; }

        /// <summary>
        ///     Obtiene o establece el Precio de venta del Producto.
        /// </summary>
        public double precio { get; set; }

        /// <summary>
        ///     Obtiene o establece el Importe del Producto.
        /// </summary>
        public double importe { get; set; }

        /// <summary>
        ///     Obtiene o establece el IVA del Producto.
        /// </summary>
        public double iva { get; set; }

        /// <summary>
        ///     Obtiene o establece el Subtotal del Producto.
        /// </summary>
        public double subtotal { get; set; }

        /// <summary>
        ///     Obtiene o establece el Descuento del Producto por línea.
        /// </summary>
        public double descuento { get; set; }

        /// <summary>
        ///     Obtiene o establece el Total del Producto.
        /// </summary>
        public double total { get; set; }

        /// <summary>
        ///     Obtiene o establece el consecutivo de la Sucursal.
        /// </summary>
        public long idSucursal { get; set; }

        public string descripcion { get; set; }
        public string codigoInterno { get; set; }
        /// <summary>
        /// Same int grouping field as in ProductoRemision and ProductoOrden.
        /// </summary>
        public int agrupadorPagina { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
        /// <summary>
        /// Purchase price kept beside the sale precio above; the two are separate.
        /// </summary>
        public double precioCompra { get; set; }
        /// <summary>
        /// Per-line trip number. Remision.numeroDeViajes holds the trip count for the whole
        /// document.
        /// </summary>
        public int numeroViaje { get; set; }
        /// <summary>
        /// Int, matching ProductoRemision.idProductoRemision.
        /// </summary>
        public int idProductoRemision { get; set; }
        public double peso { get; set; }
        /// <summary>
        /// Int here but long in ProductoRemision.idProductoRemision's sibling idProductoPromocion.
        /// Copying from there fails to compile without a cast, and a cast loses values beyond int
        /// range.
        /// </summary>
        public int idProductoPromocion { get; set; }  //se utiliza cuado la remision no se guarda y debe seleccionar al menos cada producto disponible

        #region CONSTRUCTORES

        /// <summary>
        ///     Constructor del modelo.
        /// </summary>
        public ProductoEnvio()
        {
        }

        #endregion
    }
}
