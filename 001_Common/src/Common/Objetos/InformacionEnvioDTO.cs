/*
 * Snapshot of one shipment, with no logic. It holds the id, flow status and status date, and flags
 * for whether the shipment exists and is paid. It also holds the destination branch id, the paying
 * branch as text, the type, the linked remission and trip number, and textual trip descriptors.
 * Original payment, shortfall and total amounts are stored as independent doubles.
 */
using Common.ValueObjects;
using System;

namespace Common.Objetos
{
    public class InformacionEnvioDTO
    {
        public long idEnvio { get; set; }
        public FlujoPedido estatus { get; set; }
        public bool existe { get; set; }
        public bool pagado { get; set; }
        public long idSucursalDestino { get; set; }
        public string idSucursalPago { get; set; }
        public TipoEnvio tipo { get; set; }
        public long idRemision { get; set; }
        public int numeroViaje { get; set; }
        public string viajeCompleto { get; set; }
        public string viajePagado { get; set; }
        public DateTime fechaEstatus { get; set; }
        public string tipoViaje { get; set; }
        public double abonoOriginal { get; set; }
        public double faltanteOriginal { get; set; }
        public double montoOriginal { get; set; }
    }
}
