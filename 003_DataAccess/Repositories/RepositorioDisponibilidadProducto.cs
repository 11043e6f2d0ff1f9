/*
 * Reads and saves product availability options. The catalog can come back ready for a drop-down
 * list, headed by a placeholder entry.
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
    public class RepositorioDisponibilidadProducto : IRepositorioDisponibilidadProducto
    {
        private readonly ConsultaDisponibilidadProducto consultaDisponibilidadProducto = new ConsultaDisponibilidadProducto();

        public IEnumerable<DisponibilidadProducto> entityList()
        {
            // The parameterless obtenerConexion is used here and in catalogo, so these reads do
            // not choose a connection type.
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // entityList builds its query with catalogo() and the other method with
                // catalogo(true); only that flag differs between the two queries.
                return conexion.Query<DisponibilidadProducto>(consultaDisponibilidadProducto.catalogo().ToString()).ToList();
            }
        }

        public IEnumerable<DisponibilidadProducto> catalogo(bool esCombo)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                List<DisponibilidadProducto> lista = conexion.Query<DisponibilidadProducto>(consultaDisponibilidadProducto.catalogo(true).ToString()).ToList();
                // For a combo, a placeholder with id -1 is put at index 0. Callers can then treat
                // -1 as "nothing chosen".
                if (esCombo)
                {
                    lista.Insert(0, new DisponibilidadProducto { idDisponibilidadProducto = -1, descripcion = "SELECCIONE..." });
                }
                return lista;
            }
        }

        public long entityAdd(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Opened explicitly so that Execute and ultimoId share one open connection.
                conexion.Open();
                long ejecutado = conexion.Execute(consultaDisponibilidadProducto.guardar().ToString(), disponibilidadProducto);
                if (ejecutado > 0)
                {
                    // The new id is stored only when a row was written.
                    disponibilidadProducto.idDisponibilidadProducto = conexion.ultimoId<int>();
                }
                return ejecutado;
            }
        }

        public long entityUpdate(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // guardar(true) gives the update form of the same statement.
                return conexion.Execute(consultaDisponibilidadProducto.guardar(true).ToString(), disponibilidadProducto);
            }
        }
    }
}
