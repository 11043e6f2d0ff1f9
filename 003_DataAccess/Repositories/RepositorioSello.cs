/*
 * Reads and updates EstructuraCarpetas and EstructuraSucursal rows in MySQL through Dapper, with
 * SQL text from ConsultasSello. Every method opens its own connection from
 * Conexion.obtenerConexion() with no TipoConexion argument, so all of them use that method's
 * default connection. The three update methods bind the whole EstructuraSucursal and return true
 * only when at least one row was affected.
 */
using Common.Entities;
using Common.Querys;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioSello : IRepositorioSello
    {
        private readonly ConsultasSello consultasSello = new ConsultasSello();

        public List<EstructuraCarpetas> obtenerEstructura(string nivelPadre)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                return conexion.Query<EstructuraCarpetas>(consultasSello.obtenerEstructura().ToString(), new { padre = nivelPadre }).ToList();
            }
        }

        public EstructuraSucursal guardarEstructuraSucursal(EstructuraSucursal estructuraSucursal)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Opened here so that Execute and ultimoId run on one open session. Otherwise
                // Dapper opens and closes a closed connection around each call.
                conexion.Open();
                conexion.Execute(consultasSello.guardarEstructuraSucursal().ToString(), estructuraSucursal);
                // The same object is returned, now carrying its new id.
                estructuraSucursal.idEstructuraSucursal = conexion.ultimoId<long>();
                return estructuraSucursal;
            }
        }

        public List<EstructuraSucursal> obtenerEstructuraSucursal(string sucursal, string padre, bool todos)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                return conexion.Query<EstructuraSucursal>(consultasSello.obtenerEstructuraSucursal(sucursal, todos).ToString(), new { sucursal, padre }).ToList();
            }
        }

        public EstructuraSucursal obtenerEstructuraSucursal(string codigo)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Null when no row has that codigo.
                return conexion.QueryFirstOrDefault<EstructuraSucursal>(consultasSello.obtenerEstructuraSucursal().ToString(), new { codigo });
            }
        }

        public List<EstructuraSucursal> filtroEstructuraSucursal(string filtro, string codigoPrincipal)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // filtro is bound as %filtro%; for example, abc is sent as %abc%, and an empty
                // filtro as %%.
                return conexion.Query<EstructuraSucursal>(consultasSello.filtroEstructuraSucursal().ToString(), new { filtro = "%" + filtro + "%", codigoPrincipal }).ToList();
            }
        }

        public bool actualizarEstructuraSucursal(EstructuraSucursal estructuraSucursal)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                return conexion.Execute(consultasSello.actualizarEstructuraSucursal().ToString(), estructuraSucursal) > 0;
            }
        }

        public bool actualizarEstructuraAvance(EstructuraSucursal estructuraSucursal)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                return conexion.Execute(consultasSello.actualizarEstructuraAvance().ToString(), estructuraSucursal) > 0;
            }
        }

        public bool actualizarEstructuraEliminar(EstructuraSucursal estructuraSucursal)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                return conexion.Execute(consultasSello.actualizarEstructuraEliminar().ToString(), estructuraSucursal) > 0;
            }
        }
    }
}
