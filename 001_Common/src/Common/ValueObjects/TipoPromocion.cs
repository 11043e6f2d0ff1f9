/*
 * Empty declaration: no promotion kinds, only the default zero.
 */
namespace Common.ValueObjects
{
    public enum TipoPromocion { }
}
