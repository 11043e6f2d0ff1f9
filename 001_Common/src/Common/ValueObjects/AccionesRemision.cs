/*
 * NINGUNO is -1, so GUARDAR is 0 and BUSCAR_COTIZACION is 6.
 */
namespace Common.ValueObjects
{
    public enum AccionesRemision { NINGUNO = -1, GUARDAR, PAGAR, CANCELAR, IMPRIMIR, GUARDAR_COTIZACION, BUSCAR, BUSCAR_COTIZACION };
}
