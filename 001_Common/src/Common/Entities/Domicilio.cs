/*
 * Stores one address with its geographic hierarchy, the owning persona, delivery contact data and
 * audit fields. It is a plain data holder, so no value is validated or derived here.
 */
namespace Common.Entities
{
    using System;
    using Common.Utils;
    /// <summary>
    ///     Clase que contiene los datos del Domicilio.
    /// </summary>
    public class Domicilio
    {
        public long idDomicilio { get; set; }
        public string calle { get; set; }
        public string numero { get; set; }
        public Pais pais { get; set; }
        public Estado estado { get; set; }
        public Municipio municipio { get; set; }
        /// <summary>
        /// pais, estado and municipio are kept as separate references next to colonia, even though
        /// Colonia carries the same three, so nothing here makes them agree.
        /// </summary>
        public Colonia colonia { get; set; }
        public string entrecalles { get; set; }
        public string referencias { get; set; }
        public int tipoDomicilio { get; set; }
        public Persona persona { get; set; }
        public int origenDomicilio { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Declared as int rather than bool, so callers compare numbers; this class does not define
        /// which values count as principal.
        /// </summary>
        public int esPrincipal { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public bool activa { get; set; }
        public bool esEmpresa { get; set; }
        public string cliente { get; set; }
        public string telefono { get; set; }
        public string celular { get; set; }
        public string recibe { get; set; }
        public string urlMaps { get; set; }
        public string comentarios { get; set; }
        public bool estrellita { get; set; }
        public readonly string CODIGO_MODELO = "12";
    }
}
