namespace Common.Entities
{
    /// <summary>
    /// Line of a rental. importe, iva, subtotal, descuento and total are all stored values, and
    /// this class never derives one from another. Whoever fills them must keep them consistent.
    /// idProductoRenta is an int, while the other identifiers are long.
    /// </summary>
    public class ProductoRenta
    {
        #region Propiedades
        /// <summary>
        /// Identificador del producto, esta díferido
        /// </summary>
        public int idProductoRenta { get; set; }
        /// <summary>
        /// Identificador de la remisión donde se guardará el producto
        /// </summary>
        public long idRenta { get; set; }
        /// <summary>
        /// Identificador del producto en el Sigecov
        /// </summary>
        public long idProducto { get; set; }
        /// <summary>
        /// Código interno del producto
        /// </summary>
        public string codigoInterno { get; set; }
        /// <summary>
        /// Descripción del producto
        /// </summary>
        public string descripcion { get; set; }
        /// <summary>
        /// Cantidad de producto
        /// </summary>
        public double cantidad { get; set; }
        /// <summary>
        /// Información/precio del producto
        /// </summary>
        public double precio { get; set; }
        /// <summary>
        /// Información del importe del producto
        /// </summary>
        public double importe { get; set; }
        /// <summary>
        /// Información del iva del producto
        /// </summary>
        public double iva { get; set; }
        /// <summary>
        /// Información del subtotal del producto
        /// </summary>
        public double subtotal { get; set; }
        /// <summary>
        /// Información del descuento del producto
        /// </summary>
        public double descuento { get; set; }
        /// <summary>
        /// Información del total del producto
        /// </summary>
        public double total { get; set; }
        /// <summary>
        /// Identificador de la incidencia del cliente
        /// </summary>
        public long idIncidenciaCliente { get; set; }
        #endregion
    }
}
