namespace Common.ValueObjects
{
    public enum TipoAjuste { }
}
