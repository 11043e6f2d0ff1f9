/*
 * Carries one notification: message, origin and destination branch ids, creator and attendant
 * names, creation and delivery times, flags, an Elemento and a numeric tipo.
 */
using System;
using Common.Entities;
using Common.ValueObjects;

namespace Common.Objetos {
    public class NotificacionDTO {
        public int consecutivo { get; set; }

        public string mensaje { get; set; }

        public long idSucursalOrigen { get; set; }

        public long idSucursalDestino { get; set; }

        public bool esFrente { get; set; }

        public string atiende { get; set; }

        public string usuarioCreacion { get; set; }

        public DateTime fechaEntrega { get; set; }

        public DateTime fechaCreacion { get; set; }

        /// <summary>
        /// esExpress and esTransferencia are strings while esFrente is a bool, so these two are
        /// compared as text.
        /// </summary>
        public string esExpress { get; set; }

        public string esTransferencia { get; set; }

        public Common.ValueObjects.Elemento elemento { get; set; }

        /// <summary>
        /// tipo is a plain Int32 with no enum, so this class places no limit on its values.
        /// </summary>
        public Int32 tipo { get; set; }
    }
}
