/*
 * SELECCIONE is -1, ENTREGA_A_DOMICILIO is 0 and RECOGEMOS_MATERIAL is 1.
 */
namespace Common.ValueObjects
{
    public enum MetodoEntrega { SELECCIONE = -1, ENTREGA_A_DOMICILIO, RECOGEMOS_MATERIAL }
}
