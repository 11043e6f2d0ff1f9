/*
 * One product of a Produccion, with the quantity requested and the quantity produced.
 */
namespace Common.Entities
{
    public class ProductoProduccion
    {
        public long idProductoProduccion { get; set; }
        public Producto producto { get; set; }
        public double cantidadSolicitada { get; set; }
        public double cantidadProducida { get; set; }
    }
}
