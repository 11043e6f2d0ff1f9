/*
 * Identifies an order by idOrden and consecutivo and carries its TipoOrden, EstatusOrden and
 * branch id.
 */
using Common.Catalogs;
using Common.ValueObjects;

namespace Common.Objetos
{
    public class OrdenDTO
    {
        public long idOrden { get; set; }
        public int consecutivo { get; set; }
        public TipoOrden tipoOrden { get; set; }
        public EstatusOrden estatus { get; set; }
        public long idSucursal { get; set; }
    }
}
