using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Minimal driver entry: the employee id as long, and the display name.
    /// </summary>
    public class CatalogoChofer
    {
        /// <summary>
        /// Obtiene o establece el id del chofer
        /// </summary>
        public long idEmpleado { get; set; }

        /// <summary>
        /// Obtiene o establece el nombre del chofer
        /// </summary>
        public String chofer { set; get; }
    }
}
