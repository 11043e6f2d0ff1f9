namespace Common.ValueObjects
{
    public enum EstatusIncidenciaCliente { TODOS = -1, GENERADA, PROCESADA, CANCELADA }
}
