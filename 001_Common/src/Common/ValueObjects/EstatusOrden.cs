namespace Common.ValueObjects
{
    public enum EstatusOrden { TODOS = -1, EMITIDA, SURTIDA_PARCIAL, SURTIDA, DESCONTINUADA, CANCELADA }
}
