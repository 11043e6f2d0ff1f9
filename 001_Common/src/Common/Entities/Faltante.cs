#region Using
using System;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    /// <summary>
    /// Plain record without validation.
    /// </summary>
    public class Faltante
    {
        public int idFaltante { get; set; }
        public long idProducto { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public string reporta { get; set; }
        public EstatusFaltante estatus { get; set; }
        public long idSucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioAtencion { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue while unset, since DateTime cannot be null.
        /// </summary>
        public DateTime fechaAtencion { get; set; }
        public string maquinaModificacion { get; set; }
        /// <summary>
        /// Extra string field; nothing in the class fills it from the others.
        /// </summary>
        public string filtro { get; set; }

    }
}
