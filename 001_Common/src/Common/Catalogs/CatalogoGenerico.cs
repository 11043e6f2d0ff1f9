using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Generic id and description pair, for any list that needs only those two values.
    /// </summary>
    public class CatalogoGenerico
    {
        /// <summary>
        /// Obtiene o establece el id del catalogo
        /// </summary>
        public Int64 idCatalogoGenerico { get; set; }

        /// <summary>
        /// Obtiene o establece la descripción del catalogo
        /// </summary>
        public String descripcion { get; set; }
    }
}
