namespace Common.ValueObjects
{
    public enum ModoContactoProveedor { TODOS = -2, NINGUNO, WHATSAPP, PORTAL, LLAMADA, CORREO, MOSTRADOR }
}
