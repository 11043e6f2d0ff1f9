/*
 * Holds one neighborhood record: its place in the pais, estado and municipio hierarchy, postal
 * code, freight and distance figures, status and audit fields. The class only stores values and
 * computes nothing, so flete, fleteDomingo, kilometros and costoKm are independent and whoever
 * fills them must keep them consistent.
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la Colonia.
    /// </summary>
    public class Colonia
    {
        #region PROPIEDADES

        public long idColonia { get; set; }
        public string descripcion { get; set; }
        public Pais pais { get; set; }
        public Estado estado { get; set; }
        public Municipio municipio { get; set; }
        public string codigoPostal { get; set; }
        public double parametro { get; set; }
        public double flete { get; set; }
        public double fleteDomingo { get; set; }
        public EstatusEntidad estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public double kilometros { get; set; }
        public double costoKm { get; set; }
        public TipoColonia tipo { get; set; }
        public ZonaColonia zona { get; set; }
        /// <summary>
        /// Fixed at "13" for every instance and cannot be reassigned after construction.
        /// </summary>
        public readonly string CODIGO_MODELO = "13";

        #endregion
    }
}
