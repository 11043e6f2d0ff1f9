/*
 * Node of a folder tree with a code, name, level, percentage and a string padre. It also holds a
 * sequence number, creation and modification audit fields, and flags for whether adding and
 * modifying are allowed.
 */
using System;

namespace Common.Entities
{
    public class EstructuraCarpetas
    {
        public long idEstructuraCarpetas { get; set; }
        public string codigo { get; set; }
        public string nombreCarpeta { get; set; }
        public int nivel { get; set; }
        public double porcentaje { get; set; }
        public string padre { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public int consecutivo { get; set; }
        public bool permiteAgregar { get; set; }
        public bool permiteModificar { get; set; }
    }
}
