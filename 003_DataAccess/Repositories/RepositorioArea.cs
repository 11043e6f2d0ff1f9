/*
 * Adds, removes and checks the link between an employee and an area, each on its own short-lived
 * connection.
 */
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioArea : IRepositorioArea
    {
        private readonly ConsultaAreas consultaAreas = new ConsultaAreas();

        public long agregarQuitarArea(bool agregar, long idEmpleado, long idArea, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The agregar flag chooses whether the query builder makes the add or the remove
                // statement. The affected row count is returned.
                return conexion.Execute(consultaAreas.agregarQuitarArea(agregar).ToString(), new { idEmpleado, idArea });
            }
        }

        public bool existeEmpleadoArea(long idEmpleado, long idArea, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // True when the count for this employee and area pair is above zero.
                return conexion.ExecuteScalar<long>(consultaAreas.existeEmpleadoArea().ToString(), new { idEmpleado, idArea }) > 0;
            }
        }
    }
}
