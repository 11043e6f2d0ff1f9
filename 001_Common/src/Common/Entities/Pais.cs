/*
 * Data holder for a Pais with id, description, clave and nacionalidad strings, plus status and
 * MovimientoSucursal; no validation.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class Pais
    {
        public int idPais { get; set; }
        public string descripcion { get; set; }
        public string clave { get; set; }
        public EstatusEntidad estatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public string nacionalidad { get; set; }
    }
}
