/*
 * SELECCIONE is -1, and the values run from EFECTIVO at 0 to TDC at 3.
 */
namespace Common.ValueObjects
{
    public enum FormaPagoProveedor { SELECCIONE = -1, EFECTIVO, TRANSFERENCIA, CREDITO, TDC }
}
