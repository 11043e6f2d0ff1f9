/*
 * Lists no members, so values exist only through casts.
 */
namespace Common.ValueObjects
{
    public enum TipoProgramacionTaller { }
}
