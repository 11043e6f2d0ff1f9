/*
 * GUARDADO is 0, CANCELADO 1, COTIZACION 2, PAGADO 3 and PAGADO_PARCIAL 4.
 */
namespace Common.ValueObjects
{
    public enum EstatusVentas { GUARDADO, CANCELADO, COTIZACION, PAGADO, PAGADO_PARCIAL }
}
