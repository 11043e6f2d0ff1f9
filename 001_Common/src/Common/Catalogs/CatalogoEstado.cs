/*
 * Holds a state's integer identifier and its description text.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoEstado
    {
        public int idEstado { get; set; }
        public String descripcion { get; set; }
    }
}
