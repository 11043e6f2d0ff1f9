/*
 * Describes a shipping mode by integer id, a description and a separate legend text.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoModoEnvio
    {
        public int idModoEnvio { get; set; }

        public String descripcion { get; set; }

        public String leyendaModoEnvio { set; get; }

        public CatalogoModoEnvio() { }
    }
}
