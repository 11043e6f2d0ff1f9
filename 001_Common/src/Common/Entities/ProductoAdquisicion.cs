/*
 * Holds one product line: quantity, price, importe, codes and a description, plus
 * productoReferencia and cantidadVenta. importe is stored, not computed, so nothing keeps it equal
 * to cantidad times precio.
 */
namespace Common.Entities
{
    public class ProductoAdquisicion
    {
        public int idProductoAdquisicion { get; set; }
        public long idAdquisicion { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public double precio { get; set; }
        public double importe { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
        public string codigoProducto { get; set; }
    }
}
