/*
 * No phone kinds are declared; 0 remains without a name.
 */
namespace Common.ValueObjects
{
    public enum TipoTelefono { }
}
