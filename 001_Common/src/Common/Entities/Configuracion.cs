/*
 * Holds just an int id and a description string.
 */
namespace Common.Entities
{
    public class Configuracion
    {
        public int idConfiguracion { get; set; }
        public string descripcion { get; set; }
    }

}
