/*
 * Holds one email address linked by idDatosFiscales to a fiscal-data record, with its status and
 * two flags for whether it already existed and whether it is selected.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class CorreoDatosFiscales
    {
        public readonly string CODIGO_MODELO = "81";
        public long idCorreoDatosFiscales { get; set; }
        public long idDatosFiscales { get; set; }
        public string correo { get; set; }
        public EstatusEntidad estatus { get; set; }
        public bool existente { get; set; }
        public bool seleccionado { get; set; }
    }
}
