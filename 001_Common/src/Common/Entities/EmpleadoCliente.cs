/*
 * Links one employee id to one client id, under its own identifier.
 */
namespace Common.Entities
{
    public class EmpleadoCliente
    {
        public int idEmpleadoCliente { get; set; }
        public long idEmpleado { get; set; }
        public long idCliente { get; set; }
    }
}
