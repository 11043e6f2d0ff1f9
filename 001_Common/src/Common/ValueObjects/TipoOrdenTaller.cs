namespace Common.ValueObjects
{
    public enum TipoOrdenTaller { TODOS = -1, REVISION_RAPIDA = 2 }
}
