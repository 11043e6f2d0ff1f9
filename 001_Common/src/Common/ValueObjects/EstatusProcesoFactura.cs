/*
 * EXITO is 0 and ERROR is 1, so an unset value reads as EXITO.
 */
namespace Common.ValueObjects
{
    public enum EstatusProcesoFactura { EXITO, ERROR }
}
