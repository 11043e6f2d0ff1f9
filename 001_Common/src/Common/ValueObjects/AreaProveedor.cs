/*
 * TODAS is -2 and NINGUNA is -1, which leaves FERRETERIA at 0 and TALLER at 2.
 */
namespace Common.ValueObjects
{
    public enum AreaProveedor { TODAS = -2, NINGUNA = -1, FERRETERIA, CONSTRUCCION, TALLER }
}
