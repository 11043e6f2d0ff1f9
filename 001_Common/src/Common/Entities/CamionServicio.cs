using System;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    /// Service entry for one truck, linked by idCamion rather than by a Camion reference.
    /// refacciones holds a single RefaccionServicio, not a collection. Unset dates stay at
    /// DateTime.MinValue.
    /// </summary>
    public class CamionServicio
    {
        #region "Propiedades"

        /// <summary>
        /// Model code "97". It is fixed per instance and cannot change after construction.
        /// </summary>
        public readonly string CODIGO_MODELO = "97";

        /// <summary>
        /// Propiedad que permite obtener el identificador del servicio del camión
        /// </summary>
        public long idServicioCamion { get; set; }
        /// <summary>
        /// Propiedad que permite obtener el identificador del camión
        /// </summary>
        public long idCamion { get; set; }
        /// <summary>
        /// Propiedad que permite obtener la descripción del producto
        /// </summary>
        public string descripcion { get; set; }
        /// <summary>
        /// Propiedad que permite obtener la periodicidad del producto
        /// </summary>
        public int periodicidad { get; set; }
        /// <summary>
        /// Propiedad que permite obtener la fecha del sistema es decir la fecha "actual" del lapto
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Propiedad que permite obtener el usuario actual del lapto
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Propiedad que permite obtener la fecha de modificación del sistema que es la fecha "actual"
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Propiedad que permite obtener el usuario de modificacion
        /// </summary>
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Propiedad que permite obtener el conjunto de refacciones
        /// </summary>
        public RefaccionServicio refacciones { get; set; }

        #endregion
    }
}
