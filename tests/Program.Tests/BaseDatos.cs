using Dapper;
using DataAccess.Repositories;
using MySqlConnector;

namespace Program.Tests
{
    /// <summary>
    /// Consultas directas a la base de datos de las pruebas: los datos que otras áreas del sistema dejan y su lectura.
    /// </summary>
    internal static class BaseDatos
    {
        public static long insertar(string sql, object parametros = null)
        {
            // Opened by hand so Execute and ultimoId share one session. Dapper closes a connection
            // it opened itself.
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                conexion.Open();
                conexion.Execute(sql, parametros);
                return conexion.ultimoId<long>();
            }
        }

        public static T valor<T>(string sql, object parametros = null)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Dapper opens and closes here, so a new id must be read in the same sql text.
                return conexion.ExecuteScalar<T>(sql, parametros);
            }
        }
    }
}
