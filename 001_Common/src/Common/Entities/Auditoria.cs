/*
 * Holds one event record with its user, creation time, printer and machine strings.
 */
using System;

namespace Common.Entities
{
    public class Auditoria
    {
        public int idAuditoria { get; set; }
        public string evento { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioAutorizacion { get; set; }
        public string impresora { get; set; }
        public string maquina { get; set; }

        /// <summary>
        /// Starts usuarioAutorizacion as an empty string, so a fresh instance never has it null
        /// unless a caller later assigns null.
        /// </summary>
        public Auditoria()
        {
            usuarioAutorizacion = "";
        }
    }
}
