/*
 * Holds a named extension value with two meal-hour times kept as text, a flag for whether meal
 * hours apply, and a comiendo flag.
 */
namespace Common.Entities
{
    public class Extension
    {
        public long idExtension { get; set; }
        public string nombre { get; set; }
        public string extension { get; set; }
        public string horaComidaSemana { get; set; }
        public string horaComidaFin { get; set; }
        public bool aplicaHoraComida { get; set; }
        public bool comiendo { get; set; }
    }
}
