namespace Common.ValueObjects
{
    public enum EstatusOrdenTaller
    {
        TODOS = -1,
        /// <summary>
        /// INICIAL is pinned to 0 and the rest count on from it, so R_FINAL is 10.
        /// </summary>
        INICIAL = 0,
        REPORTADO,
        REVISION,
        EN_TALLER,
        FINALIZADO,
        ENTREGADO,
        CANCELADO,
        R_INICIO,
        R_REVISION,
        R_AJUSTE,
        R_FINAL
    }
}
