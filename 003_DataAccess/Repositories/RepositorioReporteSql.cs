using Common.Objetos;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Consultas a las tablas de la empresa de Contpaqi Comercial (productos, documentos y sus movimientos).
    /// </summary>
    public class RepositorioReporteSql : IRepositorioReporteSql
    {
        private readonly ConsultaReporteSql consultaReporteSql = new ConsultaReporteSql();

        /// <summary>
        /// Códigos, de los indicados, de los productos activos en Contpaqi; cada código va como parámetro (@codigo0, @codigo1…).
        /// </summary>
        public List<string> productosExistentes(List<string> codigos, TipoConexion tipoConexion)
        {
            DynamicParameters parametros = new DynamicParameters();
            for (int i = 0; i < codigos.Count; i++)
            {
                parametros.Add("codigo" + i, codigos[i]);
            }
            string nombres = string.Join(",", codigos.Select((codigo, i) => "@codigo" + i));
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Query<object>(consultaReporteSql.validarProductosExistentes(nombres).ToString(), parametros)
                    .Select(x => (string)((IDictionary<string, object>)x)["CCODIGOPRODUCTO"]).ToList();
            }
        }

        public ValidacionFacturaMontosDTO validacionTotales(string serie, string folio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<ValidacionFacturaMontosDTO>(consultaReporteSql.validacionTotales().ToString(), new { serie, folio });
            }
        }
    }
}
