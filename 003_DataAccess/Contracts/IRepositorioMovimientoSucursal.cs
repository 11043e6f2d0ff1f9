/*
 * Contract for adding one MovimientoSucursal record and returning a long result.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioMovimientoSucursal
    {
        long entityAdd(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion);
    }
}
