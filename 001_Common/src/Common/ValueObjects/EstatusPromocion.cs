namespace Common.ValueObjects
{
    public enum EstatusPromocion { TODOS = -1, GENERADO, ACTIVO, VENCIDO, CANCELADO }
}
