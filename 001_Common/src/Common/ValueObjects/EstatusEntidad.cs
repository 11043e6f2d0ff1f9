/*
 * Inactivo is 0 and Activo is 1, so casting the integer 1 gives Activo.
 */
namespace Common.ValueObjects
{
    public enum EstatusEntidad { Inactivo, Activo }
}
