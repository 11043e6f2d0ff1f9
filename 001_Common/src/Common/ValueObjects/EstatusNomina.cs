/*
 * Seven states, from CREADA at 0 to TERMINADA at 6. The declared order fixes each value.
 */
namespace Common.ValueObjects
{
    public enum EstatusNomina { CREADA, PROCESADA, CERRADA, CANCELADA, MIGRADA, DESCARGADA, TERMINADA }
}
