/*
 * Data holder for a ticket: amounts, payment, printing and cancellation data, audit fields and its
 * ProductoTicket lines, with no logic to keep them consistent.
 */
using System;
using System.Collections.Generic;
using Common.ValueObjects;



namespace Common.Entities
{
    public class Ticket
    {
        /// <summary>
        /// A readonly instance field with the same value on every Ticket, not a static constant.
        /// </summary>
        public readonly String CODIGO_MODELO = "23";
        public long idTicket { get; set; }     
        public int identificador { get; set; }
        public int consecutivo { get; set; }
        public double monto { get; set; }
        public long idSucursal { get; set; }
        public double descuento { get; set; }
        public int idTipoPago { get; set; }
        public bool pagado { get; set; }
        public string atiende { get; set; }
        public EstatusVentas estatus { get; set; }
        public int numeroImpresion { get; set; }
        public string llaveComprobante { get; set; }
        public string motivoCancelacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCancelacion { get; set; }
        /// <summary>
        /// Non-nullable, so a ticket that was never cancelled holds DateTime.MinValue here unless
        /// it is set.
        /// </summary>
        public DateTime fechaCancelacion { get; set; }
        /// <summary>
        /// Exposed as IEnumerable, so callers get no indexer or Count without converting the
        /// sequence.
        /// </summary>
        public IEnumerable<ProductoTicket> productosTicket { get; set; }
        public AccionesTicket accion { get; set; }
        public string usuarioPago { get; set; }
        public DateTime fechaPago { get; set; }
        public bool impreso { get; set; }
        public CodigoFactura codigoFactura { get; set; }
    }
}
