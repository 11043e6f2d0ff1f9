/*
 * Saves a MovimientoSucursal through the repository's generic entityAdd on this model's connection
 * and returns the long it yields. No defaults or user stamps are added here.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class MovimientoSucursalModelo : ModoConexion
    {
        private IRepositorioMovimientoSucursal repositorioMovimientoSucursal;

        public MovimientoSucursalModelo()
        {
            repositorioMovimientoSucursal = new RepositorioMovimientoSucursal();
        }

        public long guardar(MovimientoSucursal movimientoSucursal)
        {
            return repositorioMovimientoSucursal.entityAdd(movimientoSucursal, this.tipoConexion);
        }
    }
}
