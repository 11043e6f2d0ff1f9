/*
 * Inserts a MovimientoSucursal row. When the insert affects at least one row, it copies the
 * generated id back onto the same object through ultimoId, on the connection that is still open.
 * The method returns the affected-row count, not the new id.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioMovimientoSucursal : IRepositorioMovimientoSucursal
    {
        private readonly ConsultaMovimientoSucursal consultaMovimientoSucursal = new ConsultaMovimientoSucursal();

        public long entityAdd(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                long ejecutado = conexion.Execute(consultaMovimientoSucursal.guardar().ToString(), movimientoSucursal);
                if (ejecutado > 0)
                {
                    movimientoSucursal.idMovimientoSucursal = conexion.ultimoId<long>();
                }
                return ejecutado;
            }
        }
    }
}
