/*
 * Eight states, from SOLICITUD at 0 to PENDIENTE at 7. PENDIENTE comes last, not first.
 */
namespace Common.ValueObjects
{
    public enum EstatusPrestamo { SOLICITUD, APROBADO, VIGENTE, PAGADO, CANCELADO, TERMINADO, EN_PROCESO, PENDIENTE }
}
