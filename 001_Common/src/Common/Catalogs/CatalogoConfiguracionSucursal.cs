/*
 * Maps a branch id to a dictionary of configuration values; the constructor leaves that dictionary
 * null, so assign it before use.
 */
using System.Collections.Generic;

namespace Common.Catalogs
{
    public class CatalogoConfiguracionSucursal
    {
        public long idSucursal { get; set; }
        public Dictionary<string, string> valoresConfiguracion { get; set; }

        public CatalogoConfiguracionSucursal()
        {}
    }
}
