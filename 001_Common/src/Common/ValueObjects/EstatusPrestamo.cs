namespace Common.ValueObjects
{
    public enum EstatusPrestamo { SOLICITUD, APROBADO, VIGENTE, PAGADO, CANCELADO, TERMINADO }
}
