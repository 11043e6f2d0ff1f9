/*
 * Ten states, from SOLICITUD at 0 to INCAPACIDAD at 9. PENDIENTES is 7.
 */
namespace Common.ValueObjects
{
    public enum EstatusVacacionesIncapacidades { SOLICITUD, APROBADO, VIGENTE, CANCELADO, REINCORPORADO, TERMINADO, EN_PROCESO, PENDIENTES, PAGADO, INCAPACIDAD }
}
