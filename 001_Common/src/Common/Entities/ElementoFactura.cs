/*
 * Holds one record relating an element id to a consolidated id, with its date, TipoElemento and
 * codigoFacturacion.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class ElementoFactura
    {
        public readonly string CODIGO_MODELO = "85";
        public int idElementoFactura { get; set; }
        public long idElementoConsolidado { get; set; }
        public long idElemento { get; set; }
        public DateTime fechaElemento { get; set; }
        public TipoElemento tipoElemento { get; set; }
        public string codigoFacturacion { get; set; }
        /// <summary>
        /// An int rather than a bool, so callers compare it to numbers; it is 0 when unset.
        /// </summary>
        public int esPrincipal { get; set; }
    }
}
