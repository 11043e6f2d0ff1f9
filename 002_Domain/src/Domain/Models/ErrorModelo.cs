/*
 * Stores Error records through IRepositorioErrores, always on the TipoConexion.Error connection
 * whatever the model's own tipoConexion is, and returns the repository's result.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class ErrorModelo : ModoConexion
    {

        private IRepositorioErrores repositorioErrores;
        public ErrorModelo()
        {
            repositorioErrores = new RepositorioErrores();
        }


        public long guardar(Error error)
        {
            return this.repositorioErrores.entityAdd(error, TipoConexion.Error);
        }

    }
}
