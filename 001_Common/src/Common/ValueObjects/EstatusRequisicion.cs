/*
 * TODAS is -1, and the values run from GENERADA at 0 to POR_CANCELAR at 4.
 */
namespace Common.ValueObjects
{
    public enum EstatusRequisicion { TODAS = -1, GENERADA, EN_ATENCION, SURTIDA, CANCELADA, POR_CANCELAR }
}
