/*
 * Single member PRODUCTOS_INTERSUCURSAL is 0, so it is also the default.
 */
namespace Common.ValueObjects
{
    public enum TipoTraspaso { PRODUCTOS_INTERSUCURSAL }
}
