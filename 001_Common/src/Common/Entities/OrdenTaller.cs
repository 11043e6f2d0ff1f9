/*
 * Carries one workshop order for a Camion: its type, scheduling, wait time, faults, status,
 * branch, revision and delivery dates, and audit fields. It also holds the FlujoOrdenTaller stage
 * history, an OrdenTallerRevision record, a filtro string for queries and a noAgregarFallas flag.
 */
using Common.Catalogs;
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class OrdenTaller
    {
        /// <summary>
        /// Holds "19", the same value as Camion.CODIGO_MODELO, so this constant alone does not tell
        /// the two classes apart.
        /// </summary>
        public readonly string CODIGO_MODELO = "19";
        public long idOrdenTaller { get; set; }
        public Camion camion { get; set; }
        /// <summary>
        /// Kept as text next to camion, and nothing in this class keeps it in step with
        /// camion.codigoInterno.
        /// </summary>
        public string codigoInternoCamion { get; set; }
        public int consecutivo { get; set; }
        public DateTime fechaOrden { get; set; }
        public TipoOrdenTaller tipoOrden { get; set; }
        public List<FallaGeneralTaller> fallas { get; set; }
        public string observaciones { get; set; }
        public TipoProgramacionTaller tipoProgramacion { get; set; }
        public int tiempoEspera { get; set; }
        public EstatusOrdenTaller estatus { get; set; }
        public Sucursal sucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public FlujoOrdenTaller flujo { get; set; }
        public string filtro { get; set; }
        public DateTime fechaRevision { get; set; }
        public DateTime fechaEntrega { get; set; }
        /// <summary>
        /// The driver is stored here as a bare id, not as an Empleado object.
        /// </summary>
        public long idChofer { get; set; }
        public LugarRevision lugarRevision { get; set; }
        //HOJA 2
        public EstatusUnidadRevisionRapida estatusUnidad { get; set; }
        public ClasificacionRevisionRapida clasificacion { get; set; }
        public string diagnosticoRapido { get; set; }
        public OrdenTallerRevision ordenTallerRevision { get; set; }
        public bool noAgregarFallas { get; set; }
    }
}
