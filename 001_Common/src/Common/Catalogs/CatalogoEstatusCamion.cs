using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Truck status option. Trucks themselves carry estatus as text, not as this id.
    /// </summary>
    public class CatalogoEstatusCamion
    {
        /// <summary>
        /// Obtiene o establece el id del estatus
        /// </summary>
        public int idEstatus { get; set; }

        /// <summary>
        /// Obtiene o establece la descripcion del estatus
        /// </summary>
        public String descripcion { get; set; }
    }
}
