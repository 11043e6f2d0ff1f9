/*
 * Internal use is either FERRETERIA (0) or TALLER (1).
 */
namespace Common.ValueObjects
{
    public enum TipoUsoInterno { FERRETERIA, TALLER }
}
