/*
 * Survey kinds: ENTREGA 0, POST_VENTA 1, MOSTRADOR 2, on surveys and answers.
 */
namespace Common.ValueObjects
{
    public enum TipoEncuesta { ENTREGA, POST_VENTA, MOSTRADOR }
}
