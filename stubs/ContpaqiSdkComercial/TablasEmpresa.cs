// Stand-in for the CONTPAQi Comercial SDK (a Windows host program that can't run here).
// CONTPAQi Comercial writes its company's tables itself; the stand-in keeps the ones that the project reads
// (comercial_productos, comercial_documento, comercial_movimientos: ConsultaReporteSql) in step with its calls,
// in the database of the calling program's "Local" connection string. Their ids are the in-memory records' ids.

using Dapper;
using MySqlConnector;
using System.Configuration;

namespace ContpaqiSdkComercial
{
    internal static class TablasEmpresa
    {
        /// <summary>
        /// Da de alta (sin CIDPRODUCTO) o actualiza el producto, activo; devuelve su CIDPRODUCTO.
        /// </summary>
        public static int guardarProducto(Registro producto)
        {
            return ejecutar("insert into comercial_productos (CIDPRODUCTO, CCODIGOPRODUCTO, CSTATUSPRODUCTO) values (nullif(@id, ''), @codigo, 1) " +
                "on duplicate key update CCODIGOPRODUCTO=@codigo, CSTATUSPRODUCTO=1, CIDPRODUCTO=LAST_INSERT_ID(CIDPRODUCTO)",
                new { id = producto["CIDPRODUCTO"], codigo = producto["CCODIGOPRODUCTO"] });
        }

        /// <summary>
        /// Da de alta el documento (aún sin movimientos) y devuelve su CIDDOCUMENTO.
        /// </summary>
        public static int altaDocumento(Documento documento)
        {
            return ejecutar("insert into comercial_documento (CSERIEDOCUMENTO, CFOLIO, CTOTAL) values (@serie, @folio, 0)",
                new { serie = documento["CSERIEDOCUMENTO"], folio = documento["CFOLIO"] });
        }

        /// <summary>
        /// Da de alta el movimiento del documento, deja en éste su nuevo total y devuelve el CIDMOVIMIENTO.
        /// </summary>
        public static int altaMovimiento(Documento documento, Movimiento movimiento)
        {
            return ejecutar("insert into comercial_movimientos (CIDDOCUMENTO, CIDPRODUCTO, CTOTAL) values (@documento, @producto, @importe); " +
                "update comercial_documento set CTOTAL=@total where CIDDOCUMENTO=@documento",
                new { documento = documento["CIDDOCUMENTO"], producto = movimiento.producto["CIDPRODUCTO"], importe = movimiento.unidades * movimiento.precio, total = Comprobante.total(documento) });
        }

        public static void borrarDocumento(Documento documento)
        {
            ejecutar("delete from comercial_movimientos where CIDDOCUMENTO=@documento; delete from comercial_documento where CIDDOCUMENTO=@documento",
                new { documento = documento["CIDDOCUMENTO"] });
        }

        /// <summary>
        /// Ejecuta las sentencias y devuelve el LAST_INSERT_ID() de la sesión.
        /// </summary>
        private static int ejecutar(string sentencias, object parametros)
        {
            using (MySqlConnection conexion = new MySqlConnection(ConfigurationManager.ConnectionStrings["Local"].ConnectionString))
            {
                return conexion.ExecuteScalar<int>(sentencias + "; select LAST_INSERT_ID()", parametros);
            }
        }
    }
}
