/*
 * Holds the in-workshop stage of an order, linked by idOrdenTaller. It keeps observations and
 * audit fields, the faults worked on, and the spare parts used as RefaccionEnTaller entries.
 */
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class OrdenTallerEnTaller
    {
        public int idOrdenTallerEnTaller { get; set; }
        public long idOrdenTaller { get; set; }
        public string observaciones { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public List<FallaGeneralTaller> fallas { get; set; }
        public List<RefaccionEnTaller> refacciones { get; set; }
    }
}
