/*
 * Carries a fiscal-data identifier with its RFC and legal or business name as plain settable
 * properties.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoDatosFiscales
    {
        public long idDatosFiscales { get; set; }
        public String rfc { get; set; }
        public String nombreRazonSocial{ get; set; }

        public CatalogoDatosFiscales() { }
    }
}
