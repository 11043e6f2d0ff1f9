using Common.Utils;

namespace Common.Entities
{
    /// <summary>
    /// ProductoDevolucion Información relativa a cada uno de los productos dentro de una Devolucion.
    /// </summary>
    public class ProductoDevolucion
    {
        /// <summary>
        /// Int key, while idDevolucion and idProducto are long. precio, importe, iva, subtotal,
        /// descuento and total are doubles, so figures built from them can carry binary rounding;
        /// round before comparing or printing. cantidad and cantidadDevolver are held separately.
        /// </summary>
        public int idProductoDevolucion { get; set; }

        /// <summary>
        /// Obtiene o establece el consecutivo de la Devolución.
        /// </summary>
        public long idDevolucion { get; set; }

        /// <summary>
        /// Obtiene o establece el consecutivo del Producto.
        /// </summary>
        public long idProducto { get; set; }

        /// <summary>
        /// Obtiene o establece la Cantidad de venta del Producto.
        /// </summary>
        public double cantidad { get; set; }

        /// <summary>
        /// Obtiene o establece la Cantidad de venta del Producto a Devolver.
        /// </summary>
        public double cantidadDevolver { get; set; }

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
        /// Obtiene la Descripción etiqueta del Producto.
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        /// Obtiene o establece el Código Interno etiqueta del Producto.
        /// </summary>
        public string codigoInterno { get; set; }

        /// <summary>
        /// Obtiene o establece el producto referencia.
        /// </summary>
        public long productoReferencia { get; set; }

        /// <summary>
        /// Obtiene o establece la cantidad de venta.
        /// </summary>
        public double cantidadVenta { get; set; }

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor del modelo.
        /// </summary>
        public ProductoDevolucion()
        {

        }

        #endregion

    }
}
