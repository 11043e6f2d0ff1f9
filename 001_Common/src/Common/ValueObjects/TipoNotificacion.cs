/*
 * No notification kinds are declared; the default 0 is unnamed.
 */
namespace Common.ValueObjects
{
    public enum TipoNotificacion { }
}
