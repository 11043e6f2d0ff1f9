/*
 * TODAS is -1, and the values run from GENERADA at 0 to NO_VIGENTE at 3.
 */
namespace Common.ValueObjects
{
    public enum EstatusNotificacion { TODAS = -1, GENERADA, VISTA, VIGENTE, NO_VIGENTE }
}
