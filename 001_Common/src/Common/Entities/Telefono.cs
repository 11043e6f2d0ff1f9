/*
 * Stores one phone number for a record named by idEntidad and codigoModelo, with a type, a contact
 * name and audit fields.
 */
#region Using
using System;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
   public class Telefono
    {
        public long idTelefono { get; set; }
        public long idEntidad { get; set; }
        /// <summary>
        /// codigoModelo is an int, while each CODIGO_MODELO is a string.
        /// </summary>
        public int codigoModelo { get; set; }
        public string telefono { get; set; }
        public TipoTelefono tipo { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public readonly string CODIGO_MODELO = "35";
        public MovimientoSucursal movimientoSucursal { get; set; }
        public string nombre { get; set; }
    }
}
