/*
 * MIGRAR is 0, DESCARGAR 1 and A 2. The default is MIGRAR.
 */
namespace Common.ValueObjects
{
    public enum ModoMovimiento { MIGRAR, DESCARGAR, A }
}
