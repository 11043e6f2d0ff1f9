/*
 * Fetches one Sucursal by id through Dapper on the connection chosen by TipoConexion, giving null
 * when no row matches.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioSucursal : IRepositorioSucursal
    {
        private readonly ConsultaSucursal consultaSucursal = new ConsultaSucursal();

        public Sucursal sucursalPorId(long idSucursal, TipoConexion tipoConexion)
        {
            // Dapper opens and closes this connection itself.
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<Sucursal>(consultaSucursal.sucursalPorId().ToString(), new { idSucursal });
            }
        }
    }
}
