namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la Categoria.
    /// </summary>
    public class Categoria
    {
        #region PROPIEDADES

        /// <summary>
        ///     Identificador de la categoría.
        /// </summary>
        public int idCategoria { get; set; }

        /// <summary>
        ///     Descripción de la Categoría.
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        ///     Sueldo mínimo para la Categoría.
        /// </summary>
        public double sueldoMinimo { get; set; }

        /// <summary>
        ///     Sueldo máximo para la Categoría.
        /// </summary>
        public double sueldoMaximo { get; set; }

        #endregion
    }
}
