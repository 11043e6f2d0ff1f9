/*
 * Three states: CREADO is 0, ATENDIDO is 1 and CANCELADO is 2.
 */
namespace Common.ValueObjects
{
    public enum EstatusFaltante { CREADO, ATENDIDO, CANCELADO }
}
