/*
 * Holds the revision stage of a workshop order: estimated time as free text, the work to do, the
 * assigned mechanic id, comments and audit fields.
 */
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class OrdenTallerRevision
    {
        public int idOrdenTallerRevision { get; set; }
        public long idOrdenTaller { get; set; }
        public string tiempoEstimado { get; set; }
        public string trabajoRealizar { get; set; }
        public long mecanicoAsignado { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string comentarios { get; set; }
        /// <summary>
        /// This flag sits next to the refacciones list, but nothing in this class ties the two
        /// together.
        /// </summary>
        public bool seUsaronRefacciones { get; set; }
        public List<RefaccionEnTaller> refacciones { get; set; }
    }
}
