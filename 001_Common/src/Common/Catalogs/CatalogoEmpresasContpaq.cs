/*
 * Describes a company entry by integer id, name and path string, all set after construction.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoEmpresasContpaq
    {
        public int idEmpresa { get; set; }
        public String empresa { get; set; }
        public String ruta { get; set; }

        public CatalogoEmpresasContpaq() { }
    }
}
