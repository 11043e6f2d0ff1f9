/*
 * Builds SQL Server statements for a commercial accounting database: a report of one concept's
 * documents within a date range, a lookup of which product codes exist with status 1, and the
 * movement count and totals of a single document found by serie and folio. The methods keep no
 * state and return a StringBuilder for the caller to run with @ parameters.
 */
using Common.Objetos;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaReporteSql
    {
        public StringBuilder reporteFacturas()
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select upper(FORMAT(A.CFECHA, 'dd/MMM/yyyy ')) as fecha, ");
            resultado.Append("A.CSERIEDOCUMENTO as Serie, ");
            resultado.Append("A.CFOLIO as Folio, ");
            resultado.Append("cast(B.CCODIGOCLIENTE as char) as Cliente, ");
            resultado.Append("B.CRAZONSOCIAL as 'Razón Social', ");
            resultado.Append("B.CRFC as 'R.F.C.', ");
            resultado.Append("C.CNOMBRECONCEPTO as Concepto, ");
            resultado.Append("0 as 'Aprobación', ");
            resultado.Append("(case A.CCANCELADO when 0 then 'Vigente' else 'Cancelado' end) as Estado, ");
            resultado.Append("A.CTIMESTAMP as 'Expedición', ");
            resultado.Append("A.CNETO as Neto, ");
            resultado.Append("A.CDESCUENTODOC1 as Descuentos, ");
            resultado.Append("A.CIMPUESTO1 as Impuestos, ");
            resultado.Append("A.CTOTAL as Total, ");
            resultado.Append("case D.CESTADO when 2 then 'Si' else 'No' end as Timbrado ");
            // WITH (NOLOCK) reads without taking shared locks, so the report can include
            // uncommitted changes. The inner join with the digital folios table drops documents
            // that have no folio row, and Timbrado is 'Si' only when CESTADO is 2.
            resultado.Append(string.Format("from {0} A WITH (NOLOCK) ", Tablas.COMERCIAL_DOCUMENTO));
            resultado.Append(string.Format("inner join {0} B WITH (NOLOCK) on (A.CIDCLIENTEPROVEEDOR=B.CIDCLIENTEPROVEEDOR) ", Tablas.COMERCIAL_CLIENTE));
            resultado.Append(string.Format("inner join {0} C WITH (NOLOCK) on (A.CIDCONCEPTODOCUMENTO=C.CIDCONCEPTODOCUMENTO) ", Tablas.COMERCIAL_CONCEPTO));
            resultado.Append(string.Format("inner join {0} D WITH (NOLOCK) on (A.CIDDOCUMENTO=D.CIDDOCTO) ", Tablas.COMERCIAL_FOLIOS_DIGITALES));
            resultado.Append("where 1=1 ");
            resultado.Append("and A.CFECHA between @fechaInicio and @fechaFin ");
            resultado.Append("and C.CCODIGOCONCEPTO = @concepto ");
            resultado.Append("order	by A.CTIMESTAMP; ");

            return resultado;
        }

        public StringBuilder validarProductosExistentes(string codigos)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	CIDPRODUCTO,CCODIGOPRODUCTO ");
            resultado.Append(string.Format("from {0} ", Tablas.COMERCIAL_PRODUCTOS));
            resultado.Append("where CSTATUSPRODUCTO = 1 ");
            // codigos is placed as-is as the body of the IN list, so it must already be a
            // comma-separated list of SQL literals; only products with CSTATUSPRODUCTO 1 are
            // returned.
            resultado.Append("and CCODIGOPRODUCTO IN (" + codigos + ") ");

            return resultado;
        }

        public StringBuilder validacionTotales()
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	COUNT(0) as cuantosProductos, ");
            resultado.Append("sum(A.CTOTAL) as totalMovimientos, ");
            // There is no group by, so the query always returns one row. totalDocumento takes the
            // header CTOTAL, which is the same on every joined row, and when no document matches
            // the count is 0 and both totals are NULL.
            resultado.Append("min(C.CTOTAL) as totalDocumento ");
            resultado.Append(string.Format("from {0} A ", Tablas.COMERCIAL_MOVIMIENTOS));
            resultado.Append(string.Format("inner join {0} C on (C.CIDDOCUMENTO=A.CIDDOCUMENTO and C.CSERIEDOCUMENTO=@serie AND C.CFOLIO=@folio) ", Tablas.COMERCIAL_DOCUMENTO));
            resultado.Append(string.Format("inner join {0} B on (A.CIDPRODUCTO=B.CIDPRODUCTO) ", Tablas.COMERCIAL_PRODUCTOS));

            return resultado;
        }
    }
}
