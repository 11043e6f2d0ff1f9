/*
 * Same shape as Linea: id, description, EstatusEntidad status and MovimientoSucursal, with no
 * behaviour.
 */
using Common.ValueObjects;


namespace Common.Entities
{
    public class Marca
    {
        public int idMarca { get; set; }
        public string descripcion { get; set; }
        public EstatusEntidad estatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
    
}
