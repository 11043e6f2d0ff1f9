using Common.Utils;

namespace Common.Entities
{
    /// <summary>
    /// ProductoRemision Información relativa a cada uno de los productos dentro de la Remisión.
    /// </summary>
    public class ProductoRemision
    {
        /// <summary>
        /// Int key, while idRemisionEnvio, idProducto and idSucursal are long.
        /// </summary>
        public int idProductoRemision { get; set; }

        /// <summary>
        /// Obtiene o establece el consecutivo de la Remi sión.
        /// </summary>
        public long idRemisionEnvio { get; set; }

        /// <summary>
        /// Obtiene o establece el consecutivo del Producto.
        /// </summary>
        public long idProducto { get; set; }

        /// <summary>
        /// Obtiene o establece la Cantidad de venta del Producto.
        /// </summary>
        public double cantidad { get; set; }

        /// <summary>
        /// Obtiene o establece la Cantidad de venta del Producto a Enviar.
        /// </summary>
        public double cantidadEnviar { get; set; }

        /// <summary>
        /// Obtiene o establece el Precio de venta del Producto.
        /// </summary>
        public double precio { get; set; }

        /// <summary>
        /// Obtiene o establece el Importe del Producto.
        /// </summary>
        public double importe { get; set; }

        /// <summary>
        /// Obtiene o establece el IVA del Producto.
        /// </summary>
        public double iva { get; set; }

        /// <summary>
        /// Obtiene o establece el Subtotal del Producto.
        /// </summary>
        public double subtotal { get; set; }

        /// <summary>
        /// Obtiene o establece el Descuento del Producto por línea.
        /// </summary>
        public double descuento { get; set; }

        /// <summary>
        /// Obtiene o establece el Total del Producto.
        /// </summary>
        public double total { get; set; }

        /// <summary>
        /// Obtiene o establece el consecutivo de la Sucursal.
        /// </summary>
        public long idSucursal { get; set; }

        /// <summary>
        /// Obtiene la Descripción etiqueta del Producto.
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        /// Obtiene o establece el Código Interno etiqueta del Producto.
        /// </summary>
        public string codigoInterno { get; set; }

        /// <summary>
        /// Obtiene la agrupacone de producto para la pagina.
        /// </summary>
        public int agrupadorPagina { get; set; }

        /// <summary>
        /// Obtiene o establece el producto referencia.
        /// </summary>
        public long productoReferencia { get; set; }

        /// <summary>
        /// Kept apart from cantidad and cantidadEnviar; each of the three can hold a different
        /// value.
        /// </summary>
        public double cantidadVenta { get; set; }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool atipica { get; set; }

        /// <summary>
        /// Int, while idProductoPromocion below is long; they are separate fields.
        /// </summary>
        public int consecutivoPromocion { get; set; }

        /// <summary>
        /// Long id, separate from the bool Cliente.tieneIncidencia.
        /// </summary>
        public long idIncidenciaCliente { get; set; }

        /// <summary>
        /// Held apart from cantidad, so a later change to cantidad leaves this value as it was.
        /// </summary>
        public double cantidadOriginal { get; set; }
        public double precioCompra { get; set; }
        /// <summary>
        /// Sale price field separate from precio above; neither is derived from the other.
        /// </summary>
        public double tmpPrecioVenta { get; set; }
        public double peso { get; set; }     //peso del producto
        /// <summary>
        /// Long here but int in ProductoEnvio. Copying to there needs a cast, which loses values
        /// beyond int range.
        /// </summary>
        public long idProductoPromocion { get; set; }  //se utiliza cuado la remision no se guarda y debe seleccionar al menos cada producto disponible
        public string descripcionAlternativa { get; set; }

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor del modelo.
        /// </summary>
        public ProductoRemision()
        {

        }

        #endregion

    }
}
