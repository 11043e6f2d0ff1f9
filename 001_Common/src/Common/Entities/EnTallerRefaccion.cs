/*
 * Extends Refaccion with an owning order id and current and previous quantities.
 */
namespace Common.Entities
{
    public class EnTallerRefaccion : Refaccion
    {
        public long idOrdenTaller { get; set; }
        public double cantidad { get; set; }
        public double cantidadAnterior { get; set; }
    }
}
