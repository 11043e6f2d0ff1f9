/*
 * Holds one equipment record: an id, a CatalogoTipoEquipo value, a name and two more strings.
 */
namespace Common.Entities
{
    using Common.Catalogs;

    public class TipoEquipo
    {
        public int idTipoEquipo { get; set; }
        public CatalogoTipoEquipo tipoEquipo { get; set; }
        public string nombreEquipo { get; set; }
        public string usuarioReportar { get; set; }
        public string dispositivoEncuesta { get; set; }
    }
}
