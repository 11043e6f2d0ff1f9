/*
 * Contract with a single desPago operation on a Pago that returns an int.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPago
    {
        int desPago(Pago pago, TipoConexion tipoConexion);
    }
}
