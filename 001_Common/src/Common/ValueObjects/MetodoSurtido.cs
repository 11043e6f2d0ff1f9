namespace Common.ValueObjects
{
    public enum MetodoSurtido { TODOS = -1, NINGUNO, REMISION, FACTURA, TRASPASO, EFECTIVO }
}
