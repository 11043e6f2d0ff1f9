/*
 * Passes credit calls to the credit repository on this model's connection, reading a client's
 * balance and saving a Credito. esCancelarRemision is forwarded unchanged, so the repository
 * decides how remission cancellations differ.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class CreditoModelo : ModoConexion
    {
        private IRepositorioCredito repositorioCredito;

        public CreditoModelo()
        {
            repositorioCredito = new RepositorioCredito();
        }

        public Credito buscarSaldoCliente(long idCliente)
        {
            return repositorioCredito.buscarSaldoCliente(idCliente, tipoConexion);
        }

        public long guardar(Credito credito, bool esCancelarRemision)
        {
            return repositorioCredito.guardar(credito, esCancelarRemision, tipoConexion);
        }
    }
}
