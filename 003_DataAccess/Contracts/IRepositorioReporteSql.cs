/*
 * Contract behind ReporteSqlModelo: which of the given product codes exist, and the totals of a
 * document by serie and folio.
 */
using Common.Objetos;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioReporteSql
    {
        List<string> productosExistentes(List<string> codigos, TipoConexion tipoConexion);
        ValidacionFacturaMontosDTO validacionTotales(string serie, string folio, TipoConexion tipoConexion);
    }
}
