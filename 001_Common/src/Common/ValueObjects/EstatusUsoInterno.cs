namespace Common.ValueObjects
{
    public enum EstatusUsoInterno { TODOS = -1, GUARDADO, IMPRESO, CANCELADO }
}
