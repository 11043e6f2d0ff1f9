/*
 * Dapper repository for access QR codes. Each call opens its own MySqlConnection through
 * Conexion.obtenerConexion with the default Local connection and takes its SQL from a shared
 * ConsultaAccesoQr builder. guardar inserts a code and reads back its generated id on the same
 * open connection. validacion returns the newest code for a remission trip. listadoNotificaciones
 * merges up to three queries chosen by area, and cuantosCodigosPendientes picks one count query by
 * type.
 */
using Common.Entities;
using Common.Querys;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Collections.Generic;
using System.Text;

namespace DataAccess.Repositories
{
    public class RepositorioAccesoQr : IRepositorioAccesoQr
    {
        private readonly ConsultaAccesoQr consultaAccesoQr = new ConsultaAccesoQr();

        public AccesoQr guardar(AccesoQr acceso)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // The connection is opened here so it stays open between the insert and ultimoId.
                // LAST_INSERT_ID is per session, so a different connection would not return this
                // insert's id.
                conexion.Open();
                conexion.Execute(consultaAccesoQr.guardar().ToString(), acceso);
                // The generated id is written into the same object that was passed in, and that
                // object is returned.
                acceso.idAccesoQr = conexion.ultimoId<long>();
                return acceso;
            }
        }

        public int guardarCodigo(long idRemision, int numeroViaje, string usuarioModificacion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Dapper opens and closes the connection for this single call. It returns the
                // number of affected rows.
                return conexion.Execute(consultaAccesoQr.guardarCodigo().ToString(), new { idRemision, numeroViaje, usuarioModificacion });
            }
        }

        public AccesoQr validacion(AccesoQr acceso)
        {
            // Only idRemision and numeroViaje of the given acceso are sent as parameters. Null is
            // returned when no row matches.
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // El código vigente del viaje es el último que se guardó (los anteriores quedan vencidos).
                return conexion.QueryFirstOrDefault<AccesoQr>(consultaAccesoQr.validacion().Append("order by idAccesoQr desc ").ToString(), new { acceso.idRemision, acceso.numeroViaje });
            }
        }

        /// <summary>
        /// Códigos pendientes de las áreas pedidas: REMISION (accesos QR), TRANSFERENCIA y TALLER.
        /// </summary>
        public List<AccesoQr> listadoNotificaciones(string usuario, long idSucursal, List<string> areas)
        {
            // Rows are appended in the order REMISION, TRANSFERENCIA, TALLER. Areas not in the
            // list are skipped, so an empty list gives an empty result. Area names must match
            // exactly, including case.
            List<AccesoQr> listado = new List<AccesoQr>();
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // One parameter object serves all three queries. The user is passed both to each
                // query builder and as the usuarioCreacion parameter.
                object parametros = new { usuarioCreacion = usuario, idSucursal };
                if (areas.Contains("REMISION"))
                {
                    listado.AddRange(conexion.Query<AccesoQr>(consultaAccesoQr.listadoNotificaciones(usuario).ToString(), parametros));
                }
                if (areas.Contains("TRANSFERENCIA"))
                {
                    listado.AddRange(conexion.Query<AccesoQr>(consultaAccesoQr.listadoTransferencias(usuario).ToString(), parametros));
                }
                if (areas.Contains("TALLER"))
                {
                    listado.AddRange(conexion.Query<AccesoQr>(consultaAccesoQr.listadoReportesTaller(usuario).ToString(), parametros));
                }
            }
            return listado;
        }

        public int cuantosCodigosPendientes(string usuario, long idSucursal, string tipo)
        {
            StringBuilder consulta;
            // Any other tipo falls to the transfers count, and so do null and names in a different
            // case, such as "taller".
            switch (tipo)
            {
                case "REMISION":
                    consulta = consultaAccesoQr.cuantosCodigos(usuario);
                    break;
                case "TALLER":
                    consulta = consultaAccesoQr.consultarTaller(usuario);
                    break;
                default:
                    consulta = consultaAccesoQr.consultarTransferencias(usuario);
                    break;
            }
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // ExecuteScalar converts the first column of the first row to int.
                return conexion.ExecuteScalar<int>(consulta.ToString(), new { usuarioCreacion = usuario, idSucursal });
            }
        }

        public int omitirCodigo(long idAccesoQr, string usuarioModificacion, string tipo)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // tipo is handed to the query builder to choose the SQL. The number of affected
                // rows is returned.
                return conexion.Execute(consultaAccesoQr.omitirCodigo(tipo).ToString(), new { idAccesoQr, usuarioModificacion });
            }
        }
    }
}
