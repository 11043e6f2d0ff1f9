/*
 * Adjustment direction chosen per movement: ENTRADA is 0, SALIDA is 1.
 */
namespace Common.ValueObjects
{
    public enum TipoAjuste { ENTRADA, SALIDA }
}
