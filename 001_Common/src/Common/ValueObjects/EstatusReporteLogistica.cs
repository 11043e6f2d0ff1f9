namespace Common.ValueObjects
{
    public enum EstatusReporteLogistica { TODOS = -1, GENERADO, ATENDIDO, CANCELADO }
}
