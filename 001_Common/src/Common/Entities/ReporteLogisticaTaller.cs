/*
 * Workshop logistics report for a truck. It holds the report's consecutive, the truck id and
 * internal codes, the place and map link, the general and possible failures, comments and
 * EstatusReporteLogistica status. It also records the driver and phone, the cargado and noOrillado
 * flags, the assigned workshop order, and audit fields.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class ReporteLogisticaTaller
    {
        public int idReporteLogisticaTaller { get; set; }
        public int consecutivo { get; set; }
        public long idCamion { get; set; }
        public string codigoInterno { get; set; }
        public string codigoInternoCamion { get; set; }
        public string lugar { get; set; }
        public string urlMaps { get; set; }
        public string fallaGeneral { get; set; }
        public string posibleFalla { get; set; }
        public string comentarios { get; set; }
        public EstatusReporteLogistica estatus { get; set; }
        public long idChofer { get; set; }
        public string telefono { get; set; }
        public bool cargado { get; set; }
        public bool noOrillado { get; set; }
        /// <summary>
        /// Holds the order's id; ordenTaller below holds its consecutive, so the two must be set
        /// together when an order is assigned.
        /// </summary>
        public long idOrdenTaller { get; set; }
        /// <summary>
        /// Consecutivo de la orden de taller asignada
        /// </summary>
        public int ordenTaller { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
    }
}
