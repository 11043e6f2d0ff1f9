/*
 * Values run from EMITIDO at 0 to CANCELADO at 3. The default is EMITIDO.
 */
namespace Common.ValueObjects
{
    public enum EstatusMovimientoFinanciero { EMITIDO, CANJEADO, VENCIDO, CANCELADO }
}
