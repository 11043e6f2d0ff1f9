/*
 * Holds a code, description and string value tied to a Sucursal; callers convert valor to other
 * types themselves.
 */
#region Using
#endregion

namespace Common.Entities
{
    public class ConfiguracionSucursal
    {
        public int idConfiguracionSucursal { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public string valor { get; set; }
        public Sucursal sucursal { get; set; }
    }
}
