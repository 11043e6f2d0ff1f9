/*
 * Holds a code plus host, port, username, password and from values as settable properties. port is
 * 0 until set.
 */
namespace Common.Entities
{
    public class ConfiguracionCorreo
    {
        public long idConfiguracionCorreo { get; set; }
        public string codigo { get; set; }
        public string host { get; set; }
        public int port { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string from { get; set; }
    }
}
