/*
 * COLONIAS is 0 and CLIENTES is 1. The default is COLONIAS.
 */
namespace Common.ValueObjects
{
    public enum CatalogoReporte { COLONIAS, CLIENTES }
}
