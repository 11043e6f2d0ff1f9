using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos del disponibilidad de producto.
    /// </summary>
    public class DisponibilidadProducto
    {
        #region PROPIEDAD

        /// <summary>
        /// Int key, the same type Producto stores in idDisponibilidadProducto.
        /// </summary>
        public int idDisponibilidadProducto { get; set; }
        public string descripcion { get; set; }
        public EstatusEntidad estatus { get; set; }

        #endregion
    }
}
