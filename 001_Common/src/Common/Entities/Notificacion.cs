/*
 * Holds one message from one Sucursal to another, with a TipoNotificacion, an EstatusNotificacion
 * and its comment, creation and modification stamps, and a validity window.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Notificacion
    {
        public readonly string CODIGO_MODELO = "43";
        public long idNotificacion { get; set; }
        public TipoNotificacion tipo { get; set; }
        public string mensaje { get; set; }
        public Sucursal sucursalOrigen { get; set; }
        public Sucursal sucursalDestino { get; set; }
        public EstatusNotificacion estatus { get; set; }
        public string comentarioEstatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Nothing here checks that inicioVigencia comes before finVigencia, and an unset one is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime inicioVigencia { get; set; }
        public DateTime finVigencia { get; set; }
        public Remision remision { get; set; }
        public int consecutivo { get; set; }
    }
}
