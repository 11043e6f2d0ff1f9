/*
 * SOLICITADO is 0, CANCELADO is 1 and ATENDIDO is 2, so here CANCELADO comes before ATENDIDO.
 */
namespace Common.ValueObjects
{
    public enum EstatusSolicitudCancelacion { SOLICITADO, CANCELADO, ATENDIDO }
}
