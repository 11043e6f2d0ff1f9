/*
 * Seven kinds, from TICKET at 0 to REPORTE_BEREL at 6. The default is TICKET.
 */
namespace Common.ValueObjects
{
    public enum ElementoMail { TICKET, REMISION, ORDEN_TRASPASO, ORDEN_COMPRA, CFDI, PRODUCTO, REPORTE_BEREL }
}
