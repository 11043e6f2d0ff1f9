/*
 * PAGADO is 0, so the default value reads as PAGADO.
 */
namespace Common.ValueObjects
{
    public enum EstatusPago { PAGADO, PAGADO_PARCIAL, CANCELADO }
}
