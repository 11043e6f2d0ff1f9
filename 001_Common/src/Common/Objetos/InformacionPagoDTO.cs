/*
 * Payment state: sales status, a paid flag and the paying branch as text.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class InformacionPagoDTO
    {
        public EstatusVentas estatus { get; set; }
        public bool pagado { get; set; }
        public string sucursalPago { get; set; }
    }
}
