/*
 * Holds a product count, a movements total and a document total.
 */
namespace Common.Objetos
{
    public class ValidacionFacturaMontosDTO
    {
        public int cuantosProductos {get; set;}
        public double totalMovimientos { get; set; }
        public double totalDocumento { get; set; }
    }
}
