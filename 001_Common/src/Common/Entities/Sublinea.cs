using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que controla los datos de una Sublinea y sus
    ///     propiedades.
    /// </summary>
    public class Sublinea
    {
        #region PROPIEDADES

        /// <summary>
        /// Int key, while Producto.sublinea holds the whole object.
        /// </summary>
        public int idSublinea { get; set; }

        public string descripcion { get; set; }
        public EstatusEntidad estatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }

        #endregion
    }
}
