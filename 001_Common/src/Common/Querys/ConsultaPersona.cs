/*
 * Builds the insert, update and fetch-by-id statement text for person records. Each method returns
 * a new StringBuilder with @name placeholders that the caller binds and runs against the
 * Tablas.PERSONA table. There is no shared state or required order. Client and address queries
 * elsewhere read the same table through idPersona.
 */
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
            // Overwrites names, birth date, CURP, RFC and person type from parameters, so every
            // one must be bound even if unchanged. The creation audit is not touched.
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

        public StringBuilder guardarPersona()
        {
            // The caller supplies idPersona, since it is an inserted column. The twelve columns
            // and values pair up by position and must stay aligned.
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("insert into {0} (idPersona,nombre,apellidoPaterno,apellidoMaterno,fechaNacimiento,curp,rfc,tipoPersona,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion) ", Tablas.PERSONA));
            sql.Append("values (@idPersona,@nombre,@apellidoPaterno,@apellidoMaterno,@fechaNacimiento,@curp,@rfc,@tipoPersona,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion)");
            return sql;
        }

        public StringBuilder personaPorId()
        {
            // Returns the raw columns of one person, with dates unformatted. An unknown id gives
            // no row.
            StringBuilder sql = new StringBuilder();
            sql.Append("select idPersona,nombre,apellidoPaterno,apellidoMaterno,fechaNacimiento,curp,rfc,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,tipoPersona ");
            sql.Append(string.Format("from {0} ", Tablas.PERSONA));
            sql.Append("where idPersona=@idPersona");
            return sql;
        }
    }
}
