/*
 * TODAS is -1, then PENDIENTE 0, PAGADA 1 and CANCELADA 2.
 */
namespace Common.ValueObjects
{
    public enum EstatusPagoLiquidacion { TODAS = -1, PENDIENTE, PAGADA, CANCELADA }
}
