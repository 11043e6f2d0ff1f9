using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Entidad que permite identificar la presentacion de un producto
    ///     en la compra.
    /// </summary>
    public class UnidadCompra
    {
        #region PROPIEDADES

        /// <summary>
        /// Identificador de la unidad por la que se compra un producto.
        /// </summary>
        public int idUnidadCompra { get; set; }

        /// <summary>
        /// Descripción de la unidad por la que se compra un producto.
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        /// Estatus de la unidad por la que se compra un producto.
        /// </summary>
        public EstatusEntidad estatus { get; set; }

        #endregion
    }
}
