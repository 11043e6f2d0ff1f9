/*
 * Has no named values; a new instance holds the unnamed 0.
 */
namespace Common.ValueObjects
{
    public enum TipoReparacion { }
}
