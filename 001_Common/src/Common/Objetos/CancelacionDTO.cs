/*
 * Bundles a cancellation's autorizado flag, motivo, two user names, the SolicitudCancelacion
 * entity and its TipoCancelacion into one settable object without logic.
 */
using Common.ValueObjects;
using Common.Entities;

namespace Common.Objetos
{
    public class CancelacionDTO
    {
        public bool autorizado { get; set; }
        public string motivo { get; set; }
        public string usuario { get; set; }
        public string usuarioSolicita { get; set; }
        public SolicitudCancelacion solicitudCancelacion { get; set; }
        public TipoCancelacion tipoCancelacion { get; set; }
    }
}
