/*
 * Generado is an alias of PENDIENTE, so both equal 0, and ToString on 0 may return either name.
 */
namespace Common.ValueObjects
{
    public enum EstatusQr { TODOS = -1, PENDIENTE, VIGENTE, VENCIDO, NO_REQUERIDO, Generado = PENDIENTE }
}
