/*
 * Holiday record: a date with a description, an integer status, creation and modification audit
 * fields, and an attached MovimientoSucursal, the entity type MovimientoSucursalModelo saves.
 */
using System;

namespace Common.Entities
{
    public class DiaFestivo
    {
        public int idDiaFestivo { get; set; }
        public DateTime fecha { get; set; }
        public string descripcion { get; set; }
        public int estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
