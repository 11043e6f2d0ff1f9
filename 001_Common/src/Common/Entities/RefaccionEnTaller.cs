/*
 * Extends Refaccion with its own row id, the owning order id, current and previous quantities and
 * an int considerar marker.
 */
namespace Common.Entities
{
    public class RefaccionEnTaller : Refaccion
    {
        public int idRefaccionEnTaller { get; set; }
        public long idOrdenTaller { get; set; }
        public double cantidad { get; set; }
        public double cantidadAnterior { get; set; }
        public int considerar { get; set; }

    }
}
