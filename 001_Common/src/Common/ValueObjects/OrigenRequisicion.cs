/*
 * Declares no named members; only casts or the default 0 yield values.
 */
namespace Common.ValueObjects
{
    public enum OrigenRequisicion { }
}
