/*
 * Sole member PARA_COBRO is pinned to 1, so the default 0 is unnamed.
 */
namespace Common.ValueObjects
{
    public enum TipoEnvio { PARA_COBRO = 1 }
}
