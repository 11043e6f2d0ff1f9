using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Truck row for lists. estatus is free text, not the int idEstatus of CatalogoEstatusCamion,
    /// so the two cannot be compared directly.
    /// </summary>
    public class CatalogoCamion
    {
        /// <summary>
        /// Obtiene o establece el id del camion
        /// </summary>
        public long idCamion { get; set; }

        /// <summary>
        /// Obtiene o establece el codigo interno
        /// </summary>
        public String codigoInterno { get; set; }

        /// <summary>
        /// Obtiene o establece la descripcion del camion
        /// </summary>
        public String descripcion { get; set; }

        /// <summary>
        /// Obtiene o establece el modelo
        /// </summary>
        public String modelo { get; set; }

        /// <summary>
        /// Obtiene o establece el estatus del camion
        /// </summary>
        public String estatus { get; set; }

        /// <summary>
        /// Obtiene o establece la matricula!
        /// </summary>
        public String placas { get; set; }

        /// <summary>
        /// Cost per trip as Double. A truck that was never priced reads 0.
        /// </summary>
        public Double costoViaje { get; set; }

        /// <summary>
        /// Obtiene o establece el numeroSerie
        /// </summary>
        public String numeroSerie { get; set; }

        /// <summary>
        /// Obtiene o establece el filtro
        /// </summary>
        public String filtro { get; set; }

        /// <summary>
        /// Sort position. Every truck left unset shares 0.
        /// </summary>
        public Int32 ordenamiento { get; set; }

        /// <summary>
        /// Obtiene o establece el tipo de la unidad motriz
        /// </summary>
        public String tipo { get; set; }

        /// <summary>
        /// Obtiene o establece la capacidad de la unida motriz
        /// </summary>
        public String capacidad { get; set; }
    }
}
