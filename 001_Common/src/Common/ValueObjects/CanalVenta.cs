/*
 * SELECCIONAR is -1, so TELEFONO is 0, the type's default value.
 */
namespace Common.ValueObjects
{
    public enum CanalVenta { SELECCIONAR = -1, TELEFONO, WHATSAPP, MOSTRADOR, CONSTRURAMA }
}
