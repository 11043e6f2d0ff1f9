/*
 * Describes one production report row: order id and consecutive, who requests, delivers and
 * reviews, and the product's internal code and description. It also holds the requested and
 * produced quantities as doubles, the creation date and the order status.
 */
using System;

using Common.ValueObjects;

namespace Common.Objetos
{
    public class ProduccionReporte
    {
        public long idProduccion { get; set; }
        public int consecutivo { get; set; }
        public string solicita { get; set; }
        public string entrega { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public string revisa { get; set; }
        public Double cantidadSolicitada { get; set; }
        public Double cantidadProducida { get; set; }
        public DateTime fechaCreacion { get; set; }
        public EstatusOrden estatus { get; set; }
    }
}
