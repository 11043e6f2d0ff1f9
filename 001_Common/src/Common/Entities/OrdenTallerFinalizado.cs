/*
 * Holds the finished stage of a workshop order, linked by idOrdenTaller: repair type, hours of
 * work, observations, total amount and audit fields.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class OrdenTallerFinalizado
    {
        public int idOrdenTallerFinalizado { get; set; }
        public long idOrdenTaller { get; set; }
        public TipoReparacion tipoReparacion { get; set; }
        public double horasTrabajo { get; set; }
        public string observaciones { get; set; }
        /// <summary>
        /// Stores the mechanic as a bare id, not as an Empleado object.
        /// </summary>
        public long mecanicoAsignado { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public double montoTotal { get; set; }

    }
}
