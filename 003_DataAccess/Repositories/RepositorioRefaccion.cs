/*
 * Manages the spare-part catalog, its categories and the parts attached to truck services, with
 * query text from ConsultaCamion. Parts are written from a flat parameter object in which
 * unidadCompra, proveedor and categoria are reduced to their ids. Reads come back as untyped rows
 * that leer turns into Refaccion objects, with those three as id-only stubs; categoria also gets
 * its description. Catalog reads use the parameterless connection overload, while writes and id
 * lookups take a TipoConexion.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioRefaccion : IRepositorioRefaccion
    {
        private readonly ConsultaCamion consultaCamion = new ConsultaCamion();

        public long entityAdd(Refaccion refaccion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // The connection is opened so the insert and ultimoId share it; the id is copied
                // back only when a row was inserted, and the return value is the row count.
                long ejecutado = conexion.Execute(consultaCamion.guardarRefaccion().ToString(), parametros(refaccion));
                if (ejecutado > 0)
                {
                    refaccion.idRefaccion = conexion.ultimoId<long>();
                }
                return ejecutado;
            }
        }

        public long entityUpdate(Refaccion refaccion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Same guardarRefaccion builder and parameter set as the insert, with true
                // selecting the update statement.
                return conexion.Execute(consultaCamion.guardarRefaccion(true).ToString(), parametros(refaccion));
            }
        }

        public IEnumerable<Refaccion> entityList()
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Rows are read untyped and converted by leer, so the select must return every
                // column leer reads.
                return conexion.Query(consultaCamion.select().ToString()).Select(leer).ToList();
            }
        }

        public IEnumerable<Refaccion> catalogo(bool esCombo)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Passes false where refaccionPorId passes true, so no idRefaccion parameter is
                // sent; esCombo is passed through unchanged.
                return conexion.Query(consultaCamion.refacciones(false, esCombo).ToString()).Select(leer).ToList();
            }
        }

        public Refaccion refaccionPorId(long idRefaccion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Null when no row matches idRefaccion.
                return conexion.Query(consultaCamion.refacciones(true).ToString(), new { idRefaccion }).Select(leer).FirstOrDefault();
            }
        }

        public long guardarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // The new id is read as int and copied only when the insert changed a row.
                long ejecutado = conexion.Execute(consultaCamion.guardarRefaccionServicio().ToString(), refaccionServicio);
                if (ejecutado > 0)
                {
                    refaccionServicio.idRefaccionServicio = conexion.ultimoId<int>();
                }
                return ejecutado;
            }
        }

        public bool validarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // True when the count returned by the check is above 0; the whole service part
                // supplies the parameters.
                return conexion.ExecuteScalar<int>(consultaCamion.validarRefaccionServicio().ToString(), refaccionServicio) > 0;
            }
        }

        public int actualizarCantidadServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The update's parameters come from the whole service part; returns the
                // affected-row count.
                return conexion.Execute(consultaCamion.actualizarCantidadServicioRefaccion().ToString(), refaccionServicio);
            }
        }

        public List<RefaccionServicio> refaccionesServicio(long idServicioCamion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Query<RefaccionServicio>(consultaCamion.refaccionesServicio().ToString(), new { idServicioCamion }).ToList();
            }
        }

        public int eliminarServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaCamion.eliminarServicioRefaccion().ToString(), refaccionServicio);
            }
        }

        public bool validarCodigoExistente(string codigo, long idRefaccion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // True when the count for codigo and idRefaccion is above 0.
                return conexion.ExecuteScalar<int>(consultaCamion.validarCodigoExistente().ToString(), new { codigo, idRefaccion }) > 0;
            }
        }

        public List<CategoriaRefaccion> categoriaRefaccion()
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                return conexion.Query<CategoriaRefaccion>(consultaCamion.categoriaRefaccion().ToString()).ToList();
            }
        }

        /// <summary>
        /// Anonymous members take the last name of each path, so the nested ids go as
        /// idUnidadCompra, idProveedor and idCategoriaRefaccion. A null unidadCompra, proveedor or
        /// categoria throws before any command runs.
        /// </summary>
        private static object parametros(Refaccion refaccion)
        {
            return new
            {
                refaccion.idRefaccion,
                refaccion.codigo,
                refaccion.descripcion,
                refaccion.precio,
                refaccion.usos,
                refaccion.existencia,
                refaccion.zona,
                refaccion.estatus,
                refaccion.unidadCompra.idUnidadCompra,
                refaccion.proveedor.idProveedor,
                refaccion.fechaCreacion,
                refaccion.usuarioCreacion,
                refaccion.fechaModificacion,
                refaccion.usuarioModificacion,
                refaccion.numeroParte,
                refaccion.categoria.idCategoriaRefaccion
            };
        }

        /// <summary>
        /// Refacción de una fila de ConsultaCamion.select(): unidad de compra, proveedor y categoría por su id
        /// </summary>
        private static Refaccion leer(object fila)
        {
            // The untyped Dapper row is read through IDictionary by column name: strings are cast
            // directly, while numbers and dates go through Convert, so integer columns of any
            // width fit the properties.
            IDictionary<string, object> r = (IDictionary<string, object>)fila;
            // estatus arrives as an integer and is cast back to EstatusEntidad; the category
            // description comes from the column named categoria.
            return new Refaccion
            {
                idRefaccion = Convert.ToInt64(r["idRefaccion"]),
                codigo = (string)r["codigo"],
                descripcion = (string)r["descripcion"],
                precio = Convert.ToDouble(r["precio"]),
                usos = (string)r["usos"],
                existencia = Convert.ToDouble(r["existencia"]),
                zona = (string)r["zona"],
                estatus = (EstatusEntidad)Convert.ToInt32(r["estatus"]),
                unidadCompra = new UnidadCompra { idUnidadCompra = Convert.ToInt32(r["idUnidadCompra"]) },
                proveedor = new Proveedor { idProveedor = Convert.ToInt64(r["idProveedor"]) },
                fechaCreacion = Convert.ToDateTime(r["fechaCreacion"]),
                usuarioCreacion = (string)r["usuarioCreacion"],
                fechaModificacion = Convert.ToDateTime(r["fechaModificacion"]),
                usuarioModificacion = (string)r["usuarioModificacion"],
                numeroParte = (string)r["numeroParte"],
                categoria = new CategoriaRefaccion { idCategoriaRefaccion = Convert.ToInt32(r["idCategoriaRefaccion"]), descripcion = (string)r["categoria"] }
            };
        }
    }
}
