/*
 * Stores production orders with their product lines and reads them back by consecutivo, rebuilding
 * each line and its nested Producto from untyped rows. A production and its products are inserted
 * in one transaction. Status changes run one statement and then reload the whole production
 * through buscarProduccion. The two report methods run the same report query: one maps it to
 * ProduccionReporte objects and the other loads it into a DataTable on the local connection.
 */
using Common.Entities;
using Common.Objetos;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioProduccion : IRepositorioProduccion
    {
        private readonly ConsultaProduccion consultaProduccion = new ConsultaProduccion();

        public long entityAdd(Produccion produccion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // Header insert, id read and product insert share this transaction; an exception
                // before Commit disposes it uncommitted, so neither the production nor its
                // products remain.
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    long ejecutado = conexion.Execute(consultaProduccion.entityAdd().ToString(), produccion, transaccion);
                    produccion.idProduccion = conexion.ultimoId<long>(transaccion);
                    // ultimoId receives the transaction; the new id is the only parameter of the
                    // product insert, whose text is built from produccion.productos.
                    conexion.Execute(consultaProduccion.insertarProductos(produccion.productos).ToString(), new { produccion.idProduccion }, transaccion);
                    transaccion.Commit();
                    // Returns the header insert's affected rows; the product insert's count is not
                    // included.
                    return ejecutado;
                }
            }
        }

        public Produccion buscarProduccion(int consecutivo, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Null when no production has this consecutivo; in that case no product query
                // runs.
                Produccion produccion = conexion.QueryFirstOrDefault<Produccion>(consultaProduccion.buscarProduccion().ToString(), new { consecutivo });
                if (produccion != null)
                {
                    // Product rows are read untyped and accessed by column name, so every column
                    // named below must be in the result. Each value goes through Convert, so the
                    // numeric column types may vary.
                    produccion.productos = conexion.Query<object>(consultaProduccion.buscarProduccion(true).ToString(), new { produccion.idProduccion })
                        .Cast<IDictionary<string, object>>()
                        .Select(fila => new ProductoProduccion
                        {
                            idProductoProduccion = Convert.ToInt64(fila["idProductoProduccion"]),
                            cantidadSolicitada = Convert.ToDouble(fila["cantidadSolicitada"]),
                            cantidadProducida = Convert.ToDouble(fila["cantidadProducida"]),
                            producto = new Producto
                            {
                                idProducto = Convert.ToInt64(fila["idProducto"]),
                                descripcion = Convert.ToString(fila["descripcion"]),
                                codigoInterno = Convert.ToString(fila["codigoInterno"]),
                                cantidadVenta = Convert.ToDouble(fila["cantidadVenta"])
                            }
                        }).ToList();
                }
                return produccion;
            }
        }

        public Produccion surtirCancelarProduccion(Produccion produccion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Execute(consultaProduccion.surtirCancelarProduccion(produccion.estatus, produccion.productos).ToString(), produccion);
            }
            // The update's connection is closed before the reload, which opens its own. The result
            // reflects the stored state and is null if consecutivo matches no production.
            return buscarProduccion(produccion.consecutivo, tipoConexion);
        }

        public List<ProduccionReporte> reporte(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Query<ProduccionReporte>(consultaProduccion.reporte().ToString(),
                    new { fechaInicio = fechaInicio.ToString("yyyy-MM-dd"), fechaFin = fechaFin.ToString("yyyy-MM-dd") }).ToList();
            }
        }

        /// <summary>
        /// Always uses TipoConexion.Local, unlike the overload above; the dates are sent without
        /// time of day.
        /// </summary>
        public DataTable reporte(DateTime fechaInicio, DateTime fechaFin)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                DataTable tabla = new DataTable();
                tabla.Load(conexion.ExecuteReader(consultaProduccion.reporte().ToString(),
                    new { fechaInicio = fechaInicio.ToString("yyyy-MM-dd"), fechaFin = fechaFin.ToString("yyyy-MM-dd") }));
                return tabla;
            }
        }
    }
}
