/*
 * Contract for loading one Sucursal by id on a chosen connection.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioSucursal
    {
        Sucursal sucursalPorId(long idSucursal, TipoConexion tipoConexion);
    }
}
