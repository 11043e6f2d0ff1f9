/*
 * Holds an equipment type's integer id and its description.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoTipoEquipo
    {
        public int idTipo { get; set; }

        public String descripcion { get; set; }
    }
}
