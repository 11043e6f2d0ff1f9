/*
 * Holds one QR access tied to a remission, with its consecutive, trip number and branch, creation
 * and modification audit fields, and EstatusQr status. It also carries the client, place, map
 * link, driver, phone, cargado and noOrillado details, which ReporteLogisticaTaller also has.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class AccesoQr
    {
        public long idAccesoQr { get; set; }
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public int numeroViaje { get; set; }
        public long idSucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public EstatusQr estatus { get; set; }
        public string cliente { get; set; }
        /// <summary>
        /// Points to a ReporteLogisticaTaller; that class keys its id as an int, while this field
        /// is a long.
        /// </summary>
        public long idReporteLogisticaTaller { get; set; }
        public string detalles { get; set; }
        public string urlMaps { get; set; }
        public bool cargado { get; set; }
        public bool noOrillado { get; set; }
        public string telefono { get; set; }
        public string lugar { get; set; }
        public string chofer { get; set; }
    }
}
