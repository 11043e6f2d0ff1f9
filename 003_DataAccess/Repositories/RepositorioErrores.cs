/*
 * Inserts an error record and stores the id read back on the passed object once a row has been
 * written.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioErrores : IRepositorioErrores
    {
        private readonly ConsultaErrores consultaErrores = new ConsultaErrores();

        public long entityAdd(Error error, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Opened explicitly so that Execute and ultimoId share one open connection.
                conexion.Open();
                long ejecutado = conexion.Execute(consultaErrores.guardar().ToString(), error);
                if (ejecutado > 0)
                {
                    error.idError = conexion.ultimoId<long>();
                }
                return ejecutado;
            }
        }
    }
}
