/*
 * Reads and writes employees. Nested references (person, branch, job, category, area) are
 * flattened into id parameters on write and rebuilt as stub objects holding only their ids on
 * read. The job-based lists share one helper that can prepend a placeholder for drop-down lists.
 * Each method opens and closes its own connection.
 */
using Common.Catalogs;
using Common.Entities;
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
    public class RepositorioEmpleado : IRepositorioEmpleado
    {
        private readonly ConsultaEmpleado consultaEmpleado = new ConsultaEmpleado();

        public long entityAdd(Empleado empleado, TipoConexion tipoConexion)
        {
            // The shared parametros helper dereferences persona, sucursal, puesto, categoria and
            // area, so all five must be set.
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // Returns 0 when nothing was written, before any id is read.
                if (conexion.Execute(consultaEmpleado.guardarEmpleado().ToString(), parametros(empleado)) == 0)
                {
                    return 0;
                }
                // When the employee already carries an id, that id is returned. Otherwise the id
                // is read back on the same open connection.
                return empleado.idEmpleado > 0 ? empleado.idEmpleado : conexion.ultimoId<long>();
            }
        }

        public long entityUpdate(Empleado empleado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Returns the employee's own id on success and 0 when no row changed.
                return conexion.Execute(consultaEmpleado.actualizarEmpleado().ToString(), parametros(empleado)) > 0 ? empleado.idEmpleado : 0;
            }
        }

        public IEnumerable<CatalogoEmpleado> catalogo(long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // idSucursal goes into the query builder and no parameters are sent, so the branch
                // filter lives in the built SQL text.
                return conexion.Query<CatalogoEmpleado>(consultaEmpleado.listaEmpleados(idSucursal).ToString()).ToList();
            }
        }

        public Empleado empleadoPorId(long idEmpleado, TipoConexion tipoConexion)
        {
            // The reader shares the connection's using scope and is disposed first; the employee
            // is read from it by hand.
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            using (IDataReader lector = conexion.ExecuteReader(consultaEmpleado.empleadoPorId().ToString(), new { idEmpleado }))
            {
                // No matching row gives null.
                if (!lector.Read())
                {
                    return null;
                }
                // Dapper maps the employee's own columns; the nested objects are filled from the
                // same row below.
                Empleado empleado = lector.GetRowParser<Empleado>()(lector);
                // Only the ids of person, job, category and area come from the row, plus the
                // branch abbreviation. The rest of those objects keeps default values.
                empleado.persona = new Persona { idPersona = Convert.ToInt64(lector["idPersona"]) };
                empleado.sucursal = new Sucursal { idSucursal = Convert.ToInt64(lector["idSucursal"]), abreviatura = lector["abreviatura"].ToString() };
                empleado.puesto = new Puesto { idPuesto = Convert.ToInt32(lector["idPuesto"]) };
                empleado.categoria = new Categoria { idCategoria = Convert.ToInt32(lector["idCategoria"]) };
                empleado.area = new Area { idArea = Convert.ToInt64(lector["idArea"]) };
                return empleado;
            }
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(Puesto puesto, bool esCombo, TipoConexion tipoConexion)
        {
            // Both overloads differ only in how the job filter is built: one job id or a list of
            // them.
            return catalogoChoferes(consultaEmpleado.listaEmpleadosPorPuesto(puesto.idPuesto).ToString(), esCombo, tipoConexion);
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(List<int> puestos, bool esCombo, TipoConexion tipoConexion)
        {
            return catalogoChoferes(consultaEmpleado.listaEmpleadosPorPuesto(puestos).ToString(), esCombo, tipoConexion);
        }

        public Empleado buscarEmpleadoPorCodigo(string codigoInterno, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The code is sent under the parameter name codigo. The result is null when no
                // employee matches.
                return conexion.QueryFirstOrDefault<Empleado>(consultaEmpleado.buscarEmpleadoPorCodigo().ToString(), new { codigo = codigoInterno });
            }
        }

        public bool cambiarEstatusEmpleado(long idEmpleado, EstatusEmpleado estatus, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // True when at least one row changed.
                return conexion.Execute(consultaEmpleado.cambiarEstatusEmpleado().ToString(), new { idEmpleado, estatus }) > 0;
            }
        }

        public string obtenerCodigoEmpleado(TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Returns the single value the query yields; no parameters are sent.
                return conexion.ExecuteScalar<string>(consultaEmpleado.obtenerCodigoEmpleado().ToString());
            }
        }

        public string obtenerBuscarClavePersonal(string clavePersonal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Returns the query's scalar for the given personal key; Dapper gives null when
                // there is no row.
                return conexion.ExecuteScalar<string>(consultaEmpleado.obtenerBuscarClavePersonal().ToString(), new { clavePersonal });
            }
        }

        private List<CatalogoChofer> catalogoChoferes(string consulta, bool esCombo, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                List<CatalogoChofer> lista = conexion.Query<CatalogoChofer>(consulta).ToList();
                if (esCombo)
                {
                    // Placeholder with id -1 at index 0 for drop-down lists.
                    lista.Insert(0, new CatalogoChofer { idEmpleado = -1, chofer = "SELECCIONE..." });
                }
                return lista;
            }
        }

        private static DynamicParameters parametros(Empleado empleado)
        {
            // Starts from the employee's own public properties and then adds the nested ids as
            // flat parameters that the statements expect. A null nested object throws here.
            DynamicParameters parametros = new DynamicParameters(empleado);
            parametros.Add("idPersona", empleado.persona.idPersona);
            parametros.Add("idSucursal", empleado.sucursal.idSucursal);
            parametros.Add("idPuesto", empleado.puesto.idPuesto);
            parametros.Add("idCategoria", empleado.categoria.idCategoria);
            parametros.Add("idArea", empleado.area.idArea);
            return parametros;
        }
    }
}
