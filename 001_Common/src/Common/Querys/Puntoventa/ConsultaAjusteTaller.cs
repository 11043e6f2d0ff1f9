using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaAjusteTaller
    {

        public StringBuilder selectExistencia()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select	ifnull(A.existencia,0) as existenciaActual ");
            query.Append(string.Format("from	{0} A ",Tablas.REFACCION));
            query.Append("where A.idRefaccion=@idRefaccion ");
            return query;
        }
    }
}
