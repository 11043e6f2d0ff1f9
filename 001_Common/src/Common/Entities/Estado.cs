/*
 * Data holder for an Estado, linked to its Pais and referenced from Ciudad, with status and
 * MovimientoSucursal values.
 */
using Common.ValueObjects;


namespace Common.Entities
{
    public class Estado
    {
        public int idEstado { get; set; }  
        public string descripcion { get; set; }
        public Pais pais { get; set; }
        public EstatusEntidad estatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
