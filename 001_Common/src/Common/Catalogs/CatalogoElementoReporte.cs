using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Pairs a document id with its description, so the document to generate can be chosen.
    /// </summary>
    public class CatalogoElementoReporte
    {
        /// <summary>
        /// Identficador del documento que se desea generar
        /// </summary>
        public int idDocumento { get; set; }
        /// <summary>
        /// Descripción del documento que se desea generar
        /// </summary>
        public String descripcion { get; set; }

        public CatalogoElementoReporte() { }
    }
}
