/*
 * Four actions numbered 0 to 3. GUARDAR is the type's default value.
 */
namespace Common.ValueObjects
{
    public enum AccionesTicket { GUARDAR, PAGAR, CANCELAR, IMPRIMIR }
}
