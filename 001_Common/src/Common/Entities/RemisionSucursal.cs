/*
 * Holds one remision across branches: origin and destination as name strings and as Int64 ids,
 * client and address text, a FlujoPedido status with its date, and payment data. The estatus enum
 * and the estatusStr text sit side by side, and nothing here keeps them matching.
 */
namespace Common.Entities
{
    using Common.ValueObjects;
    using System;

    public class RemisionSucursal
    {
        public int idRemisionSucursal { get; set; }
        public long idRemision { get; set; }

        public int consecutivo { get; set; }
        public string cliente { get; set; }
        public string direccion { get; set; }
        public DateTime fecha { get; set; }
        public string sucursalOrigen { get; set; }
        public string sucursalDestino { get; set; }
        public FlujoPedido estatus { get; set; }
        public DateTime fechaEstatus { get; set; }
        public string filtro { get; set; }
        public Int64 idSucursalOrigen { get; set; }
        public Int64 idSucursalDestino { get; set; }
        /// <summary>
        /// pagado is a bool kept apart from fechaPago and usuarioPago, which stay at their defaults
        /// when unset.
        /// </summary>
        public bool pagado { get; set; }
        public Int64 sucursalPago { get; set; }
        public string usuarioPago { get; set; }
        public EstatusVentas estatusVentas { get; set; }
        public DateTime fechaPago { get; set; }
        public long idCliente { get; set; }
        public string estatusStr { get; set; }
    }
}
