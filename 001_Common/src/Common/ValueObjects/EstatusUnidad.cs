/*
 * Three states: OPERANDO is 0, REQUIERE_REPARACION_POSTERIOR is 1 and ENVIAR_A_TALLER is 2.
 */
namespace Common.ValueObjects
{
    public enum EstatusUnidad { OPERANDO, REQUIERE_REPARACION_POSTERIOR, ENVIAR_A_TALLER }
}
