/*
 * Four states, from SOLICITUD at 0 to NOMINA at 3. The default is SOLICITUD.
 */
namespace Common.ValueObjects
{
    public enum EstatusDiaExtra { SOLICITUD, ASISTIDO, NO_ASISTIDO, NOMINA }
}
