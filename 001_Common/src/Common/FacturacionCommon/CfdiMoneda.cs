/*
 * Holds a currency code and its description as plain strings, unchecked.
 */
namespace Common.FacturacionCommon
{
    public class CfdiMoneda
    {
        public string moneda { get; set; }
        public string descripcion { get; set; }
    }
}
