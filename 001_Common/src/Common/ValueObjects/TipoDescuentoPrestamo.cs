/*
 * No members are defined here, only the unnamed default 0.
 */
namespace Common.ValueObjects
{
    public enum TipoDescuentoPrestamo { }
}
