/*
 * One product line inside an invoice section, linked by idSeccionFactura and numeroSeccion. It
 * keeps quantities, price, iva and total, plus references to the product, promotion consecutive,
 * client incident and remission ticket it came from.
 */
namespace Common.Entities
{
    public class ProductoSeccionFactura
    {
        public int idProductoSeccionFactura { get; set; }
        public long idSeccionFactura { get; set; }
        public long idProducto { get; set; }
        public string codigoInterno { get; set; }
        public double cantidad { get; set; }
        public string descripcion { get; set; }
        public double precio { get; set; }
        public double iva { get; set; }
        public double total { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
        public int consecutivoPromocion { get; set; }
        public long idIncidenciaCliente { get; set; }
        public long idRemisionTicket { get; set; }
        /// <summary>
        /// This is a string here, while RefaccionEnTaller.considerar is an int.
        /// </summary>
        public string considerar { get; set; }
        public int numeroSeccion { get; set; }
    }
}
