/*
 * Records a cancellation request against an element identified by kind, id and consecutivo. It
 * keeps the person notified, the branch, the reason, the request status and create/modify audit
 * fields.
 */
using Common.ValueObjects;
using System;
namespace Common.Entities
{
    public class SolicitudCancelacion
    {
        public int idSolicitudCancelacion { get; set; }
        public string personaAvisada { get; set; }
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public int consecutivo { get; set; }
        public Sucursal sucursal { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public string motivo { get; set; }
        public EstatusSolicitudCancelacion estatus { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
    }
}
