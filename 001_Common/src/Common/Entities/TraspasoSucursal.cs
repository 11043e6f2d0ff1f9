/*
 * Holds a branch transfer as flat names and ids. It has a single sucursal name with date, flow
 * status and filtro, then origin and destination ids and names, transfer status, delivery date,
 * creating user, attendant, total, product count, paginas and type.
 */
using Common.ValueObjects;
using System;
namespace Common.Entities
{
    public class TraspasoSucursal
    {
        public int idTraspasoSucursal { get; set; }
        public long idTraspaso { get; set; }
        public int consecutivo { get; set; }
        public string sucursal { get; set; }
        public DateTime fecha { get; set; }
        public FlujoPedido estatus { get; set; }
        public string filtro { get; set; }

        public long idSucursalOrigen { get; set; }
        public long idSucursalDestino { get; set; }
        /// <summary>
        /// This is separate from estatus, which uses FlujoPedido rather than EstatusVentas.
        /// </summary>
        public EstatusVentas estatusTraspaso { get; set; }
        public DateTime fechaEntrega { get; set; }
        public string sucursalOrigen { get; set; }
        public string sucursalDestino { get; set; }
        public string usuarioCreacion { get; set; }
        public string atendio { get; set; }
        public double total { get; set; }
        public int productos { get; set; }
        public int paginas { get; set; }
        public TipoTraspaso tipo { get; set; }
    }
}
