/*
 * Empty enum: no member is declared, and 0 is unnamed.
 */
namespace Common.ValueObjects
{
    public enum TipoCancelacion { }
}
