/*
 * Identifies a return by idDevolucion, consecutivo, identificador and folio, and carries its
 * EstatusVentas, EstatusMovimientoFinanciero and last-change user, time and comment.
 */
using System;

using Common.Catalogs;
using Common.ValueObjects;

namespace Common.Objetos
{
    public class DevolucionDTO
    {
        public long idDevolucion { get; set; }
        public int consecutivo { get; set; }
        public int identificador { get; set; }
        public int folio { get; set; }
        public EstatusVentas estatus { get; set; }
        public EstatusMovimientoFinanciero estatusFinanciero { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string comentariosEstatus { get; set; }
    }
}
