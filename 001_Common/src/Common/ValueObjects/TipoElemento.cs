/*
 * Sale element kinds, REMISION (0) through CONSOLIDADO (3), keying billing codes.
 */
namespace Common.ValueObjects
{
    public enum TipoElemento { REMISION, TICKET, TRASPASO, CONSOLIDADO }
}
