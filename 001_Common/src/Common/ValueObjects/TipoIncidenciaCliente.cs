/*
 * Empty enum whose only reachable value without casts is 0.
 */
namespace Common.ValueObjects
{
    public enum TipoIncidenciaCliente { }
}
