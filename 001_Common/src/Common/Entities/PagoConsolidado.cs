/*
 * Holds one payment for an element, identified by an Elemento value, a TipoElemento, an Int64 id,
 * a consecutivo and the element's branch id, with amount, dates, status and user strings.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class PagoConsolidado
    {
        public readonly string CODIGO_MODELO = "42";
        public long idPagoConsolidado { get; set; }
        public Elemento elemento { get; set; }
        public Int64 idElemento { get; set; }
        public double monto { get; set; }
        public DateTime fecha { get; set; }
        public DateTime fechaElemento { get; set; }
        public string maquina { get; set; }
        public EstatusPago estatus { get; set; }
        public int consecutivoElemento { get; set; }
        public TipoElemento tipoElemento { get; set; }
        /// <summary>
        /// Set independently of monto; this class computes no total.
        /// </summary>
        public double totalConsolidado { get; set; }
        public string usuarioReportar { get; set; }
        public string usuario { get; set; }
        public string referencia { get; set; }
        public Int64 idSucursalElemento { get; set; }
        public bool esFrente { get; set; }
    }
}
