/*
 * Holds one product line of an internal-use record, linked by idUsoInterno.
 */
#region Using

#endregion

namespace Common.Entities
{
    public class ProductoUsoInterno
    {
        public int idProductoUsoInterno { get; set; }
        public long idUsoInterno { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
        public double precio { get; set; }
        /// <summary>
        /// importe is a stored double, not computed; a value such as 3 × 12.5 = 37.5 has to be
        /// assigned by the caller.
        /// </summary>
        public double importe { get; set; }
    }
}
