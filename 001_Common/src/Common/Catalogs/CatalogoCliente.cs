using System;

namespace Common.Catalogs
{
    public class CatalogoCliente
    {
        /// <summary>
        /// Obtiene o establece el identificador del cliente
        /// </summary>
        public long idCliente { get; set; }
        /// <summary>
        ///  Obtiene o establece el nombre del cliente
        /// </summary>
        public String cliente { get; set; }
        /// <summary>
        /// Obtiene o estahcbleece el telefono del cliiente
        /// </summary>
        public String telefono { set;get; }
        /// <summary>
        /// celular, rfc and correo stay null when not captured, because no default is set.
        /// </summary>
        public String celular { get; set; }
        public String rfc { get; set; }
        public String correo { get; set; }
        public long idPersona { get; set; }
        public Boolean aplicaCredito { get; set; }
        /// <summary>
        /// creditoMaximo is 0 unless it is set, even when aplicaCredito is true.
        /// </summary>
        public Double creditoMaximo { get; set; }
        public String filtro { get; set; }

        public String segmento { get; set; }

        public String credito { get; set; }

        /// <summary>
        /// Audit dates and users are text, so sorting compares characters, not dates.
        /// </summary>
        public String fechaCreacion { get; set; }

        public String usuarioCreacion { get; set; }

        public String fechaModificacion { get; set; }

        public String usuarioModificacion { get; set; }

    }
}
