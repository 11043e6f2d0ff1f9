/*
 * Holds one record: id, description, an Estado reference, an EstatusEntidad status and a
 * MovimientoSucursal.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class Municipio
    {
        public int idMunicipio { get; set; }
        public string descripcion { get; set; }
        public Estado estado { get; set; }
        public EstatusEntidad estatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
