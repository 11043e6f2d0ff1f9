/*
 * Holds one supplier invoice: the Proveedor and its text, the invoice string, importe,
 * condicionesPago, the invoice, review, due and payment dates, observations, two statuses and
 * product lines.
 */
using System;
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    public class PagoLiquidacion
    {
        public readonly string CODIGO_MODELO = "45";
        public long idPagoLiquidacion { get; set; }
        public Proveedor proveedor { get; set; }
        public string descripcionProveedor { get; set; }
        public string factura { get; set; }
        public double importe { get; set; }
        /// <summary>
        /// An int with no unit fixed here. fechaVencimiento is stored separately, and nothing
        /// derives it from fechaFactura or fechaRevision plus these terms.
        /// </summary>
        public int condicionesPago { get; set; }
        public DateTime fechaFactura { get; set; }
        public DateTime fechaRevision { get; set; }
        public DateTime fechaVencimiento { get; set; }
        public string observaciones { get; set; }
        public EstatusEntidad estatus { get; set; }
        public int origen { get; set; }
        public DateTime fechaPago { get; set; }
        public Sucursal sucursal { get; set; }
        public EstatusPagoLiquidacion estatusFactura { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public IEnumerable<ProductoPagoLiquidacion> productosPagoLiquidacion { get; set; }
        /// <summary>
        /// Four strings and the int dias, stored as given; no code here fills them or derives one
        /// from another.
        /// </summary>
        public string c130 { get; set; }
        public string c3160 { get; set; }
        public string c6190 { get; set; }
        public string c90 { get; set; }
        public int dias { get; set; }
    }
}
