/*
 * Asks the return repository, on this model's connection, whether a return already exists for the
 * element identified by its ElementoDevolucion kind and id.
 */
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class DevolucionModelo : ModoConexion
    {
        private IRepositorioDevolucion repositorioDevolucion;

        public DevolucionModelo()
        {
            repositorioDevolucion = new RepositorioDevolucion();
        }

        public bool existeDevolucion(ElementoDevolucion elemento, long idElemento)
        {
            return repositorioDevolucion.existeDevolucion(elemento, idElemento, tipoConexion);
        }
    }
}
