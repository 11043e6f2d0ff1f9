namespace Common.ValueObjects
{
    public enum EstatusAdquisicion { TODOS = -1, VIGENTE, PAGADO, CANCELADO }
}
