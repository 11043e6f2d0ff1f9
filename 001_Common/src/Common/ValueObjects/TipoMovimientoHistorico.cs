/*
 * Sole member MIGRADO is fixed at 2; values 0 and 1 have no name.
 */
namespace Common.ValueObjects
{
    public enum TipoMovimientoHistorico { MIGRADO = 2 }
}
