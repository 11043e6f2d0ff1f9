/*
 * Declares a class with no members, so its instances carry no data.
 */
namespace Common.FacturacionCommon
{
    public class CfdiTasaCuota
    {
    }
}
