/*
 * Contains no members; casting is the only way to get values.
 */
namespace Common.ValueObjects
{
    public enum TipoReporte { }
}
