using System;
using Common.ValueObjects;
namespace Common.Entities
{
    /// <summary>
    /// Comment on a remisión. The identifier is an int while idRemision is a long. esCodigoQR and
    /// tieneEnvio are plain flags that this class never derives from comentarios. Both default to
    /// false.
    /// </summary>
    public class ComentarioRemision
    {
        #region "Propiedades"
        /// <summary>
        /// Identificador del comentario
        /// </summary>
        public int idComentarioRemision { get; set; }
        /// <summary>
        /// Consecutivo del comentario
        /// </summary>
        public int consecutivo { get; set; }
        /// <summary>
        /// Identificador de la remisión a t30
        /// </summary>
        public long idRemision { get; set; }        
        /// <summary>
        /// Comentario de remisión
        /// </summary>
        public string comentarios { get; set; }
        /// <summary>
        /// Usuario de creación
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha de creación
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        ///<summary>
        /// Variable que controla los elementos dependiendo del tipo de cuadro
        /// </summary>
        public Elemento elemento { get; set; }
        /// <summary>
        /// Bandera que determina si el contenido tiene registrado un codigo QR
        /// </summary>
        public bool esCodigoQR { get; set; }
        /// <summary>
        /// Bandera que determina si el contenido de la remisión tiene un concentrado de envío
        /// </summary>
        public bool tieneEnvio { get; set; }
        #endregion
    }
}
