/*
 * Builds MySQL text for workshop spare-part adjustments, covering both reading a part's stock and
 * logging a movement. guardarMovimiento returns two statements separated by a semicolon, the log
 * insert followed by the stock overwrite with @cantidadPosterior, so both run as one command.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaAjusteTaller
    {

        public StringBuilder selectExistencia()
        {
            StringBuilder query = new StringBuilder();
            // ifnull only covers a NULL column; an unknown idRefaccion returns no row at all.
            query.Append("select	ifnull(A.existencia,0) as existenciaActual ");
            query.Append(string.Format("from	{0} A ",Tablas.REFACCION));
            query.Append("where A.idRefaccion=@idRefaccion ");
            return query;
        }

        public StringBuilder guardarMovimiento()
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("insert into {0} (idRefaccion, descripcion, fecha, origen, idUsuario, idOrigen, numeroOrigen, cantidad, cantidadAnterior, cantidadPosterior) values ", Tablas.AJUSTES_TALLER));
            query.Append("(@idRefaccion, @descripcion, now(), @origen, @idUsuario, @idOrigen, @numeroOrigen, @cantidad, @cantidadAnterior, @cantidadPosterior); ");
            query.Append(string.Format("update {0} set existencia=@cantidadPosterior where idRefaccion=@idRefaccion ", Tablas.REFACCION));
            return query;
        }
    }
}
