/*
 * A financial movement is either a Cargo (0) or an Abono (1).
 */
namespace Common.ValueObjects
{
    public enum TipoMovimientoFinanciero { Cargo, Abono }
}
