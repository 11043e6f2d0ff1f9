/*
 * Holds just one string field, the concept code codigoConcepto.
 */
namespace Common.Entities
{
    public class UsuarioConcepto
    {
        public string codigoConcepto { get; set; }
    }
}
