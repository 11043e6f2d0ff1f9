/*
 * Shipping payment modes numbered from 1, so ENVIO_EN_FIRME equals 4.
 */
namespace Common.ValueObjects
{
    public enum ModoEnvio { ENVIO_PAGADO = 1, ENVIO_PAGO_PARCIAL, ENVIO_PAGO_POSTERIOR, ENVIO_EN_FIRME }
}
