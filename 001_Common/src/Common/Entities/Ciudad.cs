/*
 * Data holder for a city, linked to its Estado and carrying EstatusEntidad and MovimientoSucursal
 * values.
 */
using Common.ValueObjects;


namespace Common.Entities
{
    public class Ciudad
    {
        public int idCiudad { get; set; }
        public string descripcion { get; set; }          
        public Estado estado { get; set; }
        public EstatusEntidad estatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
