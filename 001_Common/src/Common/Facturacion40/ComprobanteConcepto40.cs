/*
 * Holds amounts as double with nothing tying importe to cantidad × valorUnitario or to descuento,
 * so whoever fills it must keep them consistent.
 */
namespace Common.Facturacion40
{
    /// <summary>
    /// Concepto (renglón) de un comprobante CFDI 4.0.
    /// </summary>
    public class ComprobanteConcepto40
    {
        public string claveProdServ { get; set; }
        public string noIdentificacion { get; set; }
        public double cantidad { get; set; }
        public string claveUnidad { get; set; }
        public string descripcion { get; set; }
        public double valorUnitario { get; set; }
        public double importe { get; set; }
        public double descuento { get; set; }
    }
}
