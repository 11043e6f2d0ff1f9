/*
 * Builds select statements for municipio and ciudad rows joined to their estado, each returned as
 * a new StringBuilder for the caller to bind and run. The two methods have the same shape: both
 * join the estado description and filter by @idEstado only when a positive id is given. Neither
 * keeps state.
 */
using System.Text;

namespace Common.Querys
{
    public class ConsultaMunicipio
    {
        public StringBuilder listaMunicipios(int idEstado)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select A.idMunicipio, A.descripcion, A.idEstado, B.descripcion as estado, A.estatus ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.MUNICIPIO));
            query.Append(string.Format("inner join {0} B on (A.idEstado=B.idEstado) ", Objetos.Tablas.ESTADO));

            // idEstado 0 or below adds no filter and lists municipios of every estado; in that
            // case @idEstado is not needed.
            if (idEstado > 0) query.Append("where B.idEstado = @idEstado ");

            query.Append("order by A.descripcion");

            return query;
        }

        public StringBuilder listaCiudades(int idEstado)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select A.idCiudad, A.descripcion, A.idEstado, B.descripcion as estado, A.estatus ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.CIUDAD));
            query.Append(string.Format("inner join {0} B on (A.idEstado=B.idEstado) ", Objetos.Tablas.ESTADO));

            // A positive idEstado adds the where clause that the following estatus condition
            // continues with "and".
            if (idEstado > 0) query.Append("where B.idEstado = @idEstado ");

            // Restricts the city list to estatus 1 rows, placed before the ordering by
            // description.
            query.Append("and A.estatus = 1 ");
            query.Append("order by A.descripcion");

            return query;
        }
    }
}
