/*
 * Carries a control record id, an element type with its id, and a second element type. There is no
 * logic.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class ControlFacturaDTO
    {
        public long idControlFactura { get; set; }
        public TipoElemento tipoElemento { get; set; }
        public long idElemento { get; set; }
        public TipoElemento elementoFacturado { get; set; }
    }
}
