/*
 * Holds one record of dates, a key, an int parameter and a Sucursal.
 */
namespace Common.Entities
{
    using System;

    public class CalendarioConteo
    {
        public int idCalendarioConteo { get; set; }
        public string descripcion { get; set; }
        public string clave { get; set; }
        public DateTime fecha { get; set; }
        public DateTime fechaConteo { get; set; }
        public int parametro { get; set; }
        public DateTime fechaRegistro { get; set; }
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// A plain int rather than one of the status enums other entities here use, so its values
        /// have no names in code.
        /// </summary>
        public int estatus { get; set; }
    }
}
