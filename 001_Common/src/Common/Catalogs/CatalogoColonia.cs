/*
 * Plain data holder for a neighborhood: description, municipality, postal code, zone, status,
 * type, and numeric values for parameter, freight, Sunday freight, kilometers and cost per
 * kilometer, plus a free-text filter string.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoColonia
    {
        public Int64 idColonia { get; set; }
        public String descripcion { get; set; }
        public String municipio { get; set; }
        public Double parametro { get; set; }
        public Double flete { get; set; }
        public Double fleteDomingo { get; set; }
        public ValueObjects.EstatusEntidad estatus { get; set; }
        public String codigoPostal { get; set; }
        public String filtro { get; set; }
        public Double kilometros { get; set; }
        public Double costoKm { get; set; }
        public ValueObjects.TipoColonia tipo { get; set; }
        public String zona { set; get; }
    }
}
