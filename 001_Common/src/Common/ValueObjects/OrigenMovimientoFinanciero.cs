/*
 * Seven origins, from OTRO at 0 to AJUSTE at 6. The default is OTRO.
 */
namespace Common.ValueObjects
{
    public enum OrigenMovimientoFinanciero { OTRO, TICKET, REMISION, FRENTE, PAGO_CONSOLIDADO, LIBRE, AJUSTE}
}
