/*
 * Five states, from PENDIENTE at 0 to OMITIDO at 4. The default is PENDIENTE.
 */
namespace Common.ValueObjects
{
    public enum EstatusMovimientoPrestamoAhorro { PENDIENTE, PROCESADO, PAGADO, CANCELADO, OMITIDO }
}
