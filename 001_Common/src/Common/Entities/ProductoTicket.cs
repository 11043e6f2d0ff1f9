/*
 * Data holder for one product line of a ticket: quantity, prices and amounts as double, plus
 * product, promotion and weight details. Nothing here derives total or importe from the other
 * fields.
 */
namespace Common.Entities
{
    public class ProductoTicket
    {
        public int idProductoTicket { get; set; }
        /// <summary>
        /// A long, the same type as Ticket.idTicket, linking the line to its ticket.
        /// </summary>
        public long idTicket { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public double precio { get; set; }
        public double importe { get; set; }
        public double iva { get; set; }
        public double subtotal { get; set; }
        public double descuento { get; set; }
        public double total { get; set; }

        public long idSucursal { get; set; }
        public string descripcion { get; set; }
        public string codigoInterno { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
        public bool atipica { get; set; }
        public int consecutivoPromocion { get; set; }
        public double precioCompra { get; set; }
        public double peso { get; set; }
        public long idProductoPromocion { get; set; }
        public string descripcionAlternativa { get; set; }  

    }
}
