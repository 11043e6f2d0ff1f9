/*
 * Tells whether a return already exists for a given element type and id, by checking for a count
 * above zero.
 */
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioDevolucion : IRepositorioDevolucion
    {
        private readonly ConsultaDevolucion consultaDevolucion = new ConsultaDevolucion();

        public bool existeDevolucion(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.ExecuteScalar<long>(consultaDevolucion.existeDevolucion().ToString(), new { elemento, idElemento }) > 0;
            }
        }
    }
}
