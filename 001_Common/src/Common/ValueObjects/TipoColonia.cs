/*
 * Declares nothing; any value must come from a cast.
 */
namespace Common.ValueObjects
{
    public enum TipoColonia { }
}
