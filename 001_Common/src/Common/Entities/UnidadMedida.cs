namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la UnidadMedida.
    /// </summary>
    public class UnidadMedida
    {
        #region PROPIEDADES

        /// <summary>
        ///     Identificador de la UnidadMedida.
        /// </summary>
        public int idUnidadMedida { get; set; }

        /// <summary>
        ///     Clave de la UnidadMedida.
        /// </summary>
        public string claveUnidadMedida { get; set; }

        /// <summary>
        ///     Nombre de la UnidadMedida.
        /// </summary>
        public string nombre { get; set; }

        /// <summary>
        ///     Descripción de la UnidadMedida.
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        ///     Simbolo de la UnidadMedida.
        /// </summary>
        public int simbolo { get; set; }

        #endregion
    }
}
