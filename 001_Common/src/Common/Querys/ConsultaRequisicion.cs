/*
 * Builds SQL text for requisitions between areas: a branch listing with origin and destination
 * names, a reset to estatus 0 and a cancellation. Both updates find the row by idRequisicion
 * together with consecutivo, so a pair that does not match changes nothing.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaRequisicion
    {
        public StringBuilder obtenerRequisiciones()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select\tA.idRequisicion, ");
            strSql.Append("A.consecutivo, ");
            strSql.Append("A.idAreaOrigen as idOrigen, ");
            strSql.Append("B.descripcion as origen, ");
            strSql.Append("A.idAreaDestino as idDestino, ");
            strSql.Append("C.descripcion as destino, ");
            strSql.Append("A.estatus, ");
            strSql.Append("A.comentarios, ");
            strSql.Append("A.fechaCreacion ");
            
            strSql.Append(string.Format("from {0} A ", Tablas.REQUISICION));
            // The area table is joined twice, B for the origin and C for the destination, so each
            // name is looked up on its own.
            strSql.Append(string.Format("inner\tjoin {0} B on (A.idAreaOrigen=B.idArea) ", Tablas.AREA));
            strSql.Append(string.Format("inner\tjoin {0} C on (A.idAreaDestino=C.idArea) ", Tablas.AREA));

            // The creation date is formatted as year-month-day text and compared with @fechaInicio
            // and @fechaFin, so those parameters must use the same format. Rows at estatus 4 pass
            // whatever their date. The parentheses keep the OR inside, so the branch filter
            // applies in both cases.
            strSql.Append("where (DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin or A.estatus in (4)) ");
            // This piece has no trailing space, so any text appended after it needs a leading
            // space.
            strSql.Append("and A.idSucursal=@idSucursal");
            
            return strSql;
        }

        /// <summary>
        /// Sets estatus back to 0, sets the driver and truck to -1 and clears the status comment.
        /// </summary>
        public StringBuilder regresarEstatus()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("update {0} ", Tablas.REQUISICION));

            strSql.Append("set estatus=0, ");
            strSql.Append("chofer=-1, ");
            strSql.Append("idCamion=-1, ");
            strSql.Append("comentariosEstatus='' ");

            strSql.Append("where idRequisicion=@idRequisicion ");
            strSql.Append("and consecutivo=@consecutivo ");

            return strSql;
        }

        public StringBuilder cancelarRequisicion()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("update {0} ", Tablas.REQUISICION));            
            strSql.Append("set estatus=3, ");
            strSql.Append("comentariosEstatus=@comentariosEstatus ");

            strSql.Append("where idRequisicion=@idRequisicion ");
            strSql.Append("and consecutivo=@consecutivo ");
            
            return strSql;
        }
    }
}
