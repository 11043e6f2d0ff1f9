/*
 * Holds one record linking a requisicion id to an Empleado and a Camion, with comments and a
 * creation stamp. Both references are null until assigned.
 */
using System;

namespace Common.Entities
{
    public class ChoferRequisicion
    {
        public int idChoferRequisicion { get; set; }
        public long idRequisicion { get; set; }
        public Empleado chofer { get; set; }
        public Camion camion { get; set; }
        public string comentarios { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
