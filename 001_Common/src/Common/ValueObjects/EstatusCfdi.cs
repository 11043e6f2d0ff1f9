/*
 * TODAS is -1, and the values run from PENDIENTE at 0 to Procesado at 6, the only member in mixed
 * case.
 */
namespace Common.ValueObjects
{
    public enum EstatusCfdi { TODAS = -1, PENDIENTE, PROGRAMADO, PROCESAR, TIMBRADO, CANCELADO, ERROR, Procesado }
}
