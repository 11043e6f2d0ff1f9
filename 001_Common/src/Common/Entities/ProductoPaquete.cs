/*
 * Holds one product line of a package: package and product ids, code, description and a double
 * quantity.
 */
namespace Common.Entities
{
    public class ProductoPaquete
    {
        public int idProductoPaquete { get; set; }
        public long idPaquete { get; set; }
        public long idProducto { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public double cantidad { get; set; }
    }
}
