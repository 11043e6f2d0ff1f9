/*
 * Holds one general parameter as an id, code, description and on/off flag.
 */
#region Using
#endregion

namespace Common.Entities
{
    public class ParametroGeneral
    {
        public int id { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public bool estatus { get; set; }
    }
}
