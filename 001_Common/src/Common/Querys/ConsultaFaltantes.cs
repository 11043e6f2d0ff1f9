/*
 * Builds the SQL that lists reported missing products for one branch. Each report row is joined to
 * the product catalog for its code and description, numeric statuses are turned into labels, and
 * dates are formatted as day/month/year. The caller binds @idSucursal and runs the text it gets
 * back.
 */
using Common.Objetos;
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaFaltantes
    {
        public StringBuilder buscarFaltantes(string estatus)
        {
            StringBuilder querySB = new StringBuilder();

            querySB.Append("select B.codigoInterno,B.descripcion,A.reporta,(case A.estatus when 0 then 'CREADO' when 1 then 'ATENDIDO' when 2 then 'CANCELADO' end) as estatus, ");
            querySB.Append("A.usuarioCreacion,DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as fechaCreacion,A.usuarioAtencion,DATE_FORMAT(A.fechaAtencion,'%d/%m/%Y') as fechaAtencion ");
            querySB.Append(String.Format("from {0} A ",Tablas.FALTANTE));
            querySB.Append(String.Format("inner join {0} B on (A.idProducto=B.idProducto) ",Tablas.PRODUCTO));            
            querySB.Append(String.Format("where idSucursal=@idSucursal "));
            // Status "3" selects every status, because the self-comparison matches every row whose
            // status is not NULL. Any other text is parsed as a number, and TryParse leaves 0 when
            // parsing fails, so an input of "abc" filters on status 0.
            if (estatus == "3")
            {
                querySB.Append("and A.estatus=A.estatus ");
            }
            else
            {
                int estatusNumero;
                int.TryParse(estatus, out estatusNumero);
                querySB.Append(String.Format("and A.estatus={0} ", estatusNumero));
            }

            return querySB;
        }
    }
}
