namespace Common.ValueObjects
{
    /// <summary>
    /// NINGUNO is -1 here, so the default value 0 is ENVIO, not NINGUNO.
    /// </summary>
    public enum ElementoEnvioValidacion { NINGUNO = -1, ENVIO, REMISION, CLIENTE, DOMICILIO, PERSONA, PRODUCTOS, COLONIA}
}
