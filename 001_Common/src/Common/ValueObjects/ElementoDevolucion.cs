/*
 * NINGUNO is 0, so an unset value reads as NINGUNO.
 */
namespace Common.ValueObjects
{
    public enum ElementoDevolucion { NINGUNO, TICKET, REMISION, FRENTE, LIBRE}
}
