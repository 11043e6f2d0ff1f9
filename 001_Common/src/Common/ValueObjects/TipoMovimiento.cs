/*
 * Whether a change was an INSERT (0) or an UPDATE (1).
 */
namespace Common.ValueObjects
{
    public enum TipoMovimiento { INSERT, UPDATE }
}
