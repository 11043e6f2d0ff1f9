namespace Common.ValueObjects
{
    public enum EstatusVacacionesIncapacidades { SOLICITUD, APROBADO, VIGENTE, CANCELADO, REINCORPORADO, TERMINADO }
}
