/*
 * Four actions, from GUARDAR at 0 to BUSCAR at 3. The default value is GUARDAR.
 */
namespace Common.ValueObjects
{
    public enum AccionesTraspaso { GUARDAR, CANCELAR, IMPRIMIR, BUSCAR}
}
