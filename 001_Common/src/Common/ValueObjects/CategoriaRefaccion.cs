namespace Common.ValueObjects
{
    public enum CategoriaRefaccion { }
}
