/*
 * Contract for reading a client's credit balance and saving a Credito, with a flag for saves made
 * when a remission is cancelled.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCredito
    {
        Credito buscarSaldoCliente(long idCliente, TipoConexion tipoConexion);
        long guardar(Credito credito, bool esCancelarRemision, TipoConexion tipoConexion);
    }
}
