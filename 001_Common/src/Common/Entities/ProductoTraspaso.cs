/*
 * Line of the transfer idTraspaso for one product at a branch. It stores quantity and price along
 * with importe, iva, subtotal, descuento and total as given, none of them computed here. It also
 * carries the code, description, a page grouping number, and the reference product with its sale
 * quantity.
 */
namespace Common.Entities
{
    public class ProductoTraspaso
    {
        public int idProductoTraspaso { get; set; }
        public long idTraspaso { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public double precio { get; set; }
        public double importe { get; set; }
        public double iva { get; set; }
        public double subtotal { get; set; }
        public double descuento { get; set; }
        public double total { get; set; }
        public long idSucursal { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public int agrupadorPagina { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
    }
}
