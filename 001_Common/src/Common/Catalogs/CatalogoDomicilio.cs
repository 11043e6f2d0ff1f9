/*
 * Flat data holder for an address: street, number, neighborhood, municipality and cross streets,
 * plus phones, receiver, map link, freight values, a filter string and creation audit fields.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoDomicilio
    {
        public Int64 idDomicilio { get; set; }
        public String calle { get; set; }
        public String cliente { get; set; }
        public String numero { get; set; }
        public String colonia { get; set; }
        public String municipio { get; set; }
        public String entrecalles { get; set; }
        public Double parametro { get; set; }
        public Double flete { get; set; }
        public Double fleteDomingo { get; set; }
        /// <summary>
        /// esPrincipal is an int and esEmpresa a string, not booleans, so compare them by their
        /// stored values.
        /// </summary>
        public int esPrincipal { get; set; }
        public String esEmpresa { get; set; }
        public String direccion { get; set; }
        public String filtro { get; set; }
        public String telefono { get; set; }
        public String celular { get; set; }
        public String recibe { get; set; }
        public String urlMaps { get; set; }

        public String usuarioCreacion { get; set; }

        public DateTime fechaCreacion { get; set; }
    }
}
