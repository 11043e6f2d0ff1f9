/*
 * Dapper repository for employee acquisitions that uses two SQL builders: ConsultaAdquisiciones
 * for the acquisition header and ConsultaAdquisicion for its product lines. entityAdd writes the
 * header and every product inside one transaction. entityUpdate changes only the header, and
 * buscarAdquisicionPorId loads the header and then attaches its products.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioAdquisicionEmpleado : IRepositorioAdquisicionEmpleado
    {
        private readonly ConsultaAdquisiciones consultaAdquisiciones = new ConsultaAdquisiciones();
        private readonly ConsultaAdquisicion consultaAdquisicion = new ConsultaAdquisicion();

        public long entityAdd(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // BeginTransaction needs an open connection, and ultimoId must run in the same
                // session as the insert.
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // ejecutado is the affected-row count of the header insert, and entityAdd
                    // returns that count; the new id goes into the object instead.
                    long ejecutado = conexion.Execute(consultaAdquisiciones.guardar().ToString(), adquisicionEmpleado, transaccion);
                    adquisicionEmpleado.idAdquisicionEmpleado = conexion.ultimoId<long>(transaccion);
                    // A null product list counts as empty, so only the header is saved. Each
                    // product receives the new header id before its own insert.
                    foreach (ProductoAdquisicion producto in adquisicionEmpleado.productosAdquisicion ?? new List<ProductoAdquisicion>())
                    {
                        producto.idAdquisicion = adquisicionEmpleado.idAdquisicionEmpleado;
                        conexion.Execute(consultaAdquisicion.insertarProductos().ToString(), producto, transaccion);
                    }
                    // Before Commit, nothing is kept. If any insert throws, disposing the
                    // uncommitted transaction rolls back the header and any products already
                    // written.
                    transaccion.Commit();
                    return ejecutado;
                }
            }
        }

        public long entityUpdate(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // guardar(true) selects the update form of the statement. Product lines are left
                // as they are, and the affected-row count is returned.
                return conexion.Execute(consultaAdquisiciones.guardar(true).ToString(), adquisicionEmpleado);
            }
        }

        public IEnumerable<AdquisicionEmpleado> listadoAdquisicion(long idEmpleado, EstatusAdquisicion estatusAdquisicion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Dapper buffers results by default, so all rows are read before the connection is
                // disposed. The status enum is sent as the estatus parameter.
                return conexion.Query<AdquisicionEmpleado>(consultaAdquisiciones.selectAdquisicionesEmpleado().ToString(), new { idEmpleado, estatus = estatusAdquisicion });
            }
        }

        public AdquisicionEmpleado buscarAdquisicionPorId(long idAdquisicionEmpleado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                AdquisicionEmpleado adquisicionEmpleado = conexion.QueryFirstOrDefault<AdquisicionEmpleado>(consultaAdquisiciones.selectAdquisicionPorId().ToString(), new { idAdquisicionEmpleado });
                // When no header matches, null is returned and no product query runs.
                if (adquisicionEmpleado != null)
                {
                    // The product query uses the requested id, which it names idAdquisicion.
                    adquisicionEmpleado.productosAdquisicion = conexion.Query<ProductoAdquisicion>(consultaAdquisicion.productosAdquisicion().ToString(), new { idAdquisicion = idAdquisicionEmpleado });
                }
                return adquisicionEmpleado;
            }
        }
    }
}
