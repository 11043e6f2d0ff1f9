/*
 * Describes one pending product delivery: consecutive, trip number and quantity. It also holds the
 * flow status plus the delivery and creation dates.
 */
using System;
using Common.ValueObjects;

namespace Common.Objetos
{
    public class EntregaPendiente
    {
        public long idProducto { get; set; }
        public string consecutivo { get; set; }
        public int numeroViaje { get; set; }
        public double cantidad { get; set; }
        public FlujoPedido estatus { get; set; }
        public DateTime entrega { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
