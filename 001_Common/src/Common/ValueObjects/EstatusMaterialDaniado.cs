namespace Common.ValueObjects
{
    /// <summary>
    /// CANCELADO is pinned to 3, so the value 2 has no name here.
    /// </summary>
    public enum EstatusMaterialDaniado { TODOS = -1, GENERADO, ATENDIDO, CANCELADO = 3 }
}
