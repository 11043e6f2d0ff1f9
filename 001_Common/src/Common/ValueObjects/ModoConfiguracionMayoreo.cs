namespace Common.ValueObjects
{
    public enum ModoConfiguracionMayoreo { TODOS = -1, PORCENTAJE, PRECIO }
}
