/*
 * REMISIONES is 0, FRENTES 1 and TRASPASOS 2. The default is REMISIONES.
 */
namespace Common.ValueObjects
{
    public enum InformacionGrafica { REMISIONES, FRENTES, TRASPASOS }
}
