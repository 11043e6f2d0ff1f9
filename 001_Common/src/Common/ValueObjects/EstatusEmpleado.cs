/*
 * INACTIVO is 0, so an unset value reads as INACTIVO. ACTIVO is 1.
 */
namespace Common.ValueObjects
{
    public enum EstatusEmpleado { INACTIVO, ACTIVO, VACACIONES, INCAPACITADO, SUSPENDIDO }
}
