using Common.ValueObjects;
using Dapper;
using MySqlConnector;
using System.Configuration;
using System.Data;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Conexión a la base de datos que corresponde a cada TipoConexion: la cadena de conexión del mismo
    /// nombre (Local, Portal, Error, Libre) en el archivo de configuración del programa.
    /// </summary>
    public static class Conexion
    {
        public static MySqlConnection obtenerConexion(TipoConexion tipoConexion = TipoConexion.Local)
        {
            ConnectionStringSettings cadena = ConfigurationManager.ConnectionStrings[tipoConexion.ToString()];
            if (cadena == null)
            {
                throw new ConfigurationErrorsException(string.Format("No existe la cadena de conexión '{0}' en el archivo de configuración.", tipoConexion));
            }
            return new MySqlConnection(cadena.ConnectionString);
        }

        /// <summary>
        /// Identificador que generó el último insert de la sesión (la conexión debe seguir abierta desde el insert).
        /// </summary>
        public static T ultimoId<T>(this MySqlConnection conexion, IDbTransaction transaccion = null)
        {
            return conexion.ExecuteScalar<T>("select LAST_INSERT_ID()", transaction: transaccion);
        }
    }
}
