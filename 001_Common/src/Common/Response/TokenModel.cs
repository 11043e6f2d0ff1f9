/*
 * Holds the API response envelope and the login request and response shapes across two namespaces.
 * Respuesta starts with Exito at 0 until a caller sets it.
 */
namespace Common.Response
{
    public class Respuesta
    {
        public int Exito { get; set; }
        public string Mensage { get; set; }
        public object Data { get; set; }

        public Respuesta()
        {
            Exito = 0;
        }
        
    }

    public class UsuarioResponse
    {
        public string Usuario { get; set; }
        public string Token { get; set; }
    }
}

namespace Common.Request
{
    public class AuthRequest
    {
        public string Usuario { get; set; }
        public string Password { get; set; }
    }
    
}
