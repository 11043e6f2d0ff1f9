/*
 * Data holder for a Persona: names, birth date, curp, rfc, type, creation and modification audit
 * fields, and a list of Domicilio entries, with no logic.
 */
using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;

namespace Common.Entities
{
    public class Persona
    {
        /// <summary>
        /// A readonly instance field with the same value on every Persona, not a static constant or
        /// a property.
        /// </summary>
        public readonly string CODIGO_MODELO = "11";
        public long idPersona { get; set; }
        public string nombre { get; set; }
        public string apellidoPaterno { get; set; }
        public string apellidoMaterno { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset date holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime fechaNacimiento { get; set; }
        public string curp { get; set; }
        public string rfc { get; set; }
        public CatalogoTipoPersona tipoPersona { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public List<Domicilio> domicilios { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
