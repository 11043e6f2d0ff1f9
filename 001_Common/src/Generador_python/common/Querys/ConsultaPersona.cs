using Common.Objetos;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Common.Querys
{
    public class ConsultaPersona
    {
        public StringBuilder actualizarPersona()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("update {0} ", Tablas.PERSONA));
            sql.Append("set nombre=@nombre, ");
            sql.Append("apellidoPaterno=@apellidoPaterno, ");
            sql.Append("apellidoMaterno=@apellidoMaterno, ");
            sql.Append("fechaNacimiento=@fechaNacimiento, ");
            sql.Append("curp=@curp, ");
            sql.Append("rfc=@rfc, ");
            sql.Append("tipoPersona=@tipoPersona, ");
            sql.Append("usuarioModificacion=@usuarioModificacion, ");
            sql.Append("fechaModificacion=@fechaModificacion ");
            sql.Append("where idPersona=@idPersona");
            return sql;
        }
    }
}
