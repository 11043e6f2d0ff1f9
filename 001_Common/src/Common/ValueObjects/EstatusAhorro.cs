/*
 * Six states, from SOLICITUD at 0 to OMITIDO at 5. The default is SOLICITUD.
 */
namespace Common.ValueObjects
{
    public enum EstatusAhorro { SOLICITUD, APROBADO, VIGENTE, CANCELADO, TERMINADO, OMITIDO }
}
