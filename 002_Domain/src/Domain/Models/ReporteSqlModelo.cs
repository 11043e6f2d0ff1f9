using Common.Objetos;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models
{
    /// <summary>
    /// Consultas a la base de datos de la empresa de Contpaqi Comercial.
    /// </summary>
    public class ReporteSqlModelo : ModoConexion
    {
        private IRepositorioReporteSql repositorioReporteSql;

        public ReporteSqlModelo()
        {
            repositorioReporteSql = new RepositorioReporteSql();
        }

        /// <summary>
        /// Códigos de los productos que no existen (activos) en Contpaqi.
        /// </summary>
        public List<string> validarProductosExistentes(List<string> codigos)
        {
            List<string> existentes = repositorioReporteSql.productosExistentes(codigos, tipoConexion);
            return codigos.Where(codigo => !existentes.Contains(codigo, System.StringComparer.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Número de movimientos y totales del documento de Contpaqi con esa serie y folio.
        /// </summary>
        public ValidacionFacturaMontosDTO validacionTotales(string serie, string folio, long idSucursal)
        {
            return repositorioReporteSql.validacionTotales(serie, folio, tipoConexion);
        }
    }
}
