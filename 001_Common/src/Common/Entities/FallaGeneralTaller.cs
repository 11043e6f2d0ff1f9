/*
 * Describes a workshop fault by code and description, with an origin, status, comments and
 * create/modify audit fields. The parent fault is held as a string in fallaPadre rather than as an
 * object.
 */
using Common.ValueObjects;
using System;
namespace Common.Entities
{
    public class FallaGeneralTaller
    {
        public int idFallaGeneralTaller { get; set; }
        public string codigoFalla { get; set; }
        public string descripcion { get; set; }
        public string fallaPadre { get; set; }
        public EstatusEntidad estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public OrigenFallaOrdenTaller origen { get; set; }
        public string comentarios { get; set; }

    }
}
