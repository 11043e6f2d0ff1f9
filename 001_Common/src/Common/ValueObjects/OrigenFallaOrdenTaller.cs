namespace Common.ValueObjects
{
    public enum OrigenFallaOrdenTaller { TODOS = -1, ORDEN_TRABAJO, FLUJO_EN_TALLER, REVISION_RAPIDA }
}
