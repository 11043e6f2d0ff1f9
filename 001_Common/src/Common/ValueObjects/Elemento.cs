namespace Common.ValueObjects
{
    public enum Elemento { TODOS = -1, TICKET, REMISION, CONSOLIDADO, ENVIO_COBRO, FRENTE, TRASPASO, RENTA, PLANTILLA }
}
