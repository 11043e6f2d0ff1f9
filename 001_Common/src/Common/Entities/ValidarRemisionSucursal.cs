/*
 * Holds the ids, FlujoPedido status, consecutivo and status date for one remision and branch, with
 * the destination branch as an Int64.
 */
namespace Common.Entities
{
    using Common.ValueObjects;
    using System;

    public class ValidarRemisionSucursal
    {
        public long idRemision { get; set; }
        public long idSucursal { get; set; }
        public FlujoPedido estatus { get; set; }
        public int consecutivo { get; set; }
        public DateTime fechaEstatus { get; set; }
        public Int64 sucursalDestino { get; set; }
    }
}
