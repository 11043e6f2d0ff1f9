/*
 * PATIO is 0 and RUTA is 1. The default is PATIO.
 */
namespace Common.ValueObjects
{
    public enum LugarRevision { PATIO, RUTA }
}
