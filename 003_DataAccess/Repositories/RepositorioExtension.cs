/*
 * Lists, inserts, updates and deletes extensions. The list uses the parameterless connection, and
 * the writes use the connection type given.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioExtension : IRepositorioExtension
    {
        private readonly ConsultaExtension consultaExtension = new ConsultaExtension();

        public IEnumerable<Extension> entityList()
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Materialized with ToList before the connection is disposed.
                return conexion.Query<Extension>(consultaExtension.catalogo().ToString()).ToList();
            }
        }

        public long entityAdd(Extension extension, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Opened explicitly so that ultimoId runs on the connection that did the insert.
                conexion.Open();
                long ejecutado = conexion.Execute(consultaExtension.guardar().ToString(), extension);
                if (ejecutado > 0)
                {
                    // The new id is stored only when a row was written.
                    extension.idExtension = conexion.ultimoId<long>();
                }
                return ejecutado;
            }
        }

        public long entityUpdate(Extension extension, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // guardar(true) yields the update form of the statement.
                return conexion.Execute(consultaExtension.guardar(true).ToString(), extension);
            }
        }

        public long entityRemove(int idExtension, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Deletes by id and returns the affected row count.
                return conexion.Execute(consultaExtension.eliminar().ToString(), new { idExtension });
            }
        }
    }
}
