/*
 * NO_SURTIDO is 0 and SURTIDO is 1. The default is NO_SURTIDO.
 */
namespace Common.ValueObjects
{
    public enum EstatusProductoOrden { NO_SURTIDO, SURTIDO }
}
