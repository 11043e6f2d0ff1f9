/*
 * Reads survey questions and a stored survey for an element, saves a survey with its answers, and
 * builds a report table. Most methods use the parameterless connection; only the report takes a
 * connection type.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace DataAccess.Repositories
{
    public class RepositorioEncuesta : IRepositorioEncuesta
    {
        private readonly ConsultaEncuesta consultaEncuesta = new ConsultaEncuesta();

        public IEnumerable<RespuestaEncuesta> listaPreguntas(TipoEncuesta tipoEncuesta, long idElemento)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // The survey type is sent under the name tipo.
                return conexion.Query<RespuestaEncuesta>(consultaEncuesta.listaPreguntas().ToString(), new { tipo = tipoEncuesta, idElemento });
            }
        }

        public bool guardarPreguntaEncuesta(EncuestaElemento encuestaElemento, string usuario)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                conexion.Open();
                // The survey header and all of its answers commit together. An exception before
                // Commit leaves neither behind.
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    conexion.Execute(consultaEncuesta.guardarEncuestaElemento().ToString(),
                        new { encuestaElemento.idElemento, encuestaElemento.tipoEncuesta, encuestaElemento.observaciones, encuestaElemento.nombreCliente, usuario }, transaccion);
                    // The header's new id is read inside the transaction and stored on the passed
                    // object.
                    encuestaElemento.idEncuestaElemento = conexion.ultimoId<long>(transaccion);
                    foreach (RespuestaEncuesta pregunta in encuestaElemento.preguntas)
                    {
                        // Each answer is keyed by the question's idEncuesta sent as
                        // idPreguntaEncuesta, plus the element id and type.
                        conexion.Execute(consultaEncuesta.guardarRespuestaEncuesta().ToString(),
                            new { idPreguntaEncuesta = pregunta.idEncuesta, encuestaElemento.idElemento, pregunta.respuesta, usuario, tipo = encuestaElemento.tipoEncuesta }, transaccion);
                    }
                    transaccion.Commit();
                    // Returns true only after Commit. Any failure surfaces as an exception rather
                    // than false.
                    return true;
                }
            }
        }

        public EncuestaElemento obtenerEncuestaElemento(TipoEncuesta tipoEncuesta, long idElemento)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                return conexion.QueryFirstOrDefault<EncuestaElemento>(consultaEncuesta.elementoEncuesta().ToString(), new { tipo = tipoEncuesta, idElemento });
            }
        }

        public DataTable reporteEncuesta(DateTime fechaInicio, DateTime fechaFin, TipoEncuesta tipoEncuesta, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                DataTable tabla = new DataTable();
                // The table is filled from a reader while the connection is still open. Dates go
                // as yyyy-MM-dd text, and the type also shapes the query built.
                tabla.Load(conexion.ExecuteReader(consultaEncuesta.reporteEncuesta(tipoEncuesta).ToString(),
                    new { fechaInicio = fechaInicio.ToString("yyyy-MM-dd"), fechaFin = fechaFin.ToString("yyyy-MM-dd"), tipoEncuesta, idSucursal }));
                return tabla;
            }
        }

        public int validarEncuesta(string codigoElemento, int tipoEncuesta)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Returns the query's integer scalar for the element code and type; Dapper gives 0
                // when no row comes back.
                return conexion.ExecuteScalar<int>(consultaEncuesta.validarEncuesta().ToString(), new { codigoElemento, tipoEncuesta });
            }
        }
    }
}
