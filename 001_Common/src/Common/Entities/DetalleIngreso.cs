/*
 * Pairs a monto with a montoNuevo for one identificador, together with the usuarioCorte, a
 * descripcion, and the user and date that created the record.
 */
using System;

namespace Common.Entities
{
    public class DetalleIngreso
    {
        public int idDetalleIngreso { get; set; }
        public int identificador { get; set; }
        public string usuarioCorte { get; set; }
        public double monto { get; set; }
        public string descripcion { get; set; }
        public double montoNuevo { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
