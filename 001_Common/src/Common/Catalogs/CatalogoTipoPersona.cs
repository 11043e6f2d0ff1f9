/*
 * Plain data holder whose key, tipoPersona, is a string rather than an integer.
 */
namespace Common.Catalogs
{
    public class CatalogoTipoPersona
    {
        public string tipoPersona { get; set; }
        public string descripcion { get; set; }
    }
}
