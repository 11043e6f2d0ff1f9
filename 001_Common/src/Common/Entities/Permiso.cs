namespace Common.Entities
{
    /// <summary>
    /// Clase que contiene los datos de un Permiso.
    /// </summary>
    public class Permiso
    {
        #region PROPIEDADES

        public int id { get; set; }
        public string permiso { get; set; }
        public string descripcion { get; set; }
        public string padre { get; set; }
        /// <summary>
        /// Int, not bool; compare against a number.
        /// </summary>
        public int siempre { get; set; }

        #endregion
    }
}
