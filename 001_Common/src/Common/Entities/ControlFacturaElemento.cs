/*
 * One element of an invoice control, typed by TipoElemento (REMISION, TICKET, TRASPASO or
 * CONSOLIDADO), with its folio, date, billing code, amount and whether it is the principal one.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class ControlFacturaElemento
    {
        public long idElemento { get; set; }
        public string folio { get; set; }
        public DateTime fechaElemento { get; set; }
        public TipoElemento tipoElemento { get; set; }
        public string codigoFacturacion { get; set; }
        public bool esPrincipal { get; set; }
        public double monto { get; set; }
    }
}
