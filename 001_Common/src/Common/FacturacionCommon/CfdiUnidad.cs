/*
 * Holds one unit name as a plain string and nothing more.
 */
namespace Common.FacturacionCommon
{
    public class CfdiUnidad
    {
        public string unidad { get; set; }
    }
}
