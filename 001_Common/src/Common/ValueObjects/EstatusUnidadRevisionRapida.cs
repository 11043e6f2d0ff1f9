/*
 * Same values 0 to 2 as EstatusUnidad, but member 1 is named REQUIERE_REPARACION.
 */
namespace Common.ValueObjects
{
    public enum EstatusUnidadRevisionRapida
    {
        OPERANDO ,
        REQUIERE_REPARACION,
        ENVIAR_A_TALLER
    }
}
