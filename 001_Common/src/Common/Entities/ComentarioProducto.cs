using System;

namespace Common.Entities
{
    /// <summary>
    /// Comment attached to a product through idProducto. consecutivo orders the comments, but
    /// nothing in this class assigns it or checks it for duplicates.
    /// </summary>
    public class ComentarioProducto
    {
        #region "Propiedades"
        /// <summary>
        /// Constante con el valor de 46 para coincidir con el código de la base de datos
        /// </summary>
        public readonly string CODIGO_MODELO = "46";
        /// <summary>
        /// Identificador del comentario
        /// </summary>
        public long idComentarioProducto { get; set; }
        /// <summary>
        /// Consecutivo del comentario
        /// </summary>
        public int consecutivo { get; set; }
        /// <summary>
        /// Identificador del producto a t29
        /// </summary>
        public long idProducto { get; set; }        
        /// <summary>
        /// Comentario de producto
        /// </summary>
        public string comentario { get; set; }
        /// <summary>
        /// Usuario de creación
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha de creación
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        #endregion
    }
}
