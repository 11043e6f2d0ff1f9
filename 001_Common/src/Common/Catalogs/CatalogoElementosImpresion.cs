using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Printable element option: an int id and its label, both at their defaults until assigned.
    /// </summary>
    public class CatalogoElementosImpresion
    {
        /// <summary>
        /// Indica el identificador del elemento a imprimir
        /// </summary>
        public int idElementoImpresion { get; set; }
        /// <summary>
        /// Indica la descripción del elemento a imprimir
        /// </summary>
        public String elementoImpresion { get; set; }

        public CatalogoElementosImpresion() { }
    }
}
