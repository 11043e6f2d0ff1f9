namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la Refaccion de un Camion.
    /// </summary>
    public class CamionRefaccion
    {
        #region PROPIEDADES

        /// <summary>
        /// Int key, while idCamion and idRefaccion are long; a value copied here from a long id
        /// must fit in int.
        /// </summary>
        public int idCamionRefaccion { get; set; }

        /// <summary>
        ///     Consecutivo del camion al que pertenece.
        /// </summary>
        public long idCamion { get; set; }

        /// <summary>
        ///     Consecutivo de la refaccion.
        /// </summary>
        public long idRefaccion { get; set; }

        /// <summary>
        ///     Cantidad de la refaccion.
        /// </summary>
        public double cantidad { get; set; }

        public string codigo { get; set; }
        public string refaccion { get; set; }
        public string descripcion { get; set; }
    
        /// <summary>
        /// Nothing in this class reads or sets filtro. It sits apart from the refaccion data above.
        /// </summary>
        public string filtro { get; set; }
        #endregion

        #region CONSTRUCTORES

        /// <summary>
        ///     Constructor de la Clase para Inicializar los valores.
        /// </summary>
        public CamionRefaccion()
        {
        }

        #endregion
    }
}
