namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la Puesto.
    /// </summary>
    public class Puesto
    {
        #region PROPIEDADES

        /// <summary>
        /// Int key, referenced through Empleado.puesto.
        /// </summary>
        public int idPuesto { get; set; }
        public string descripcion { get; set; }

        #endregion
    }
}
