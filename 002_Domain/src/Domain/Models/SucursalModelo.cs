/*
 * Looks up a Sucursal by id through a RepositorioSucursal created in the constructor, using the
 * inherited tipoConexion to choose the database.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class SucursalModelo : ModoConexion
    {
        private IRepositorioSucursal repositorioSucursal;

        public SucursalModelo()
        {
            repositorioSucursal = new RepositorioSucursal();
        }

        public Sucursal sucursalPorId(long idSucursal)
        {
            return repositorioSucursal.sucursalPorId(idSucursal, tipoConexion);
        }
    }
}
