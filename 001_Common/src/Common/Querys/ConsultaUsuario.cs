/*
 * Builds the usuario update and the user catalog listing as StringBuilder text for the caller to
 * bind and run. The update can leave the stored password untouched, and the catalog shows each
 * user with the full name of its linked employee's persona.
 */
using System.Text;

namespace Common.Querys
{
    public class ConsultaUsuario
    {
        public StringBuilder actualizarUsuario(bool actualizarPassword)
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Objetos.Tablas.USUARIO));
            query.Append("set intentos=@intentos, ");

            // When actualizarPassword is false, the password column is left as stored and
            // @password need not be bound. The comma at the end of the fragment keeps the set list
            // valid either way, because estatus always follows.
            if(actualizarPassword) query.Append("password=@password, ");
            query.Append("estatus=@estatus, ");
            query.Append("idEmpleado=@idEmpleado, ");
            query.Append("usuarioModificacion=@usuarioModificacion, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("clavePersonal=@clavePersonal ");
            // username is not in the set list, so it cannot be changed through this statement.
            query.Append("where idUsuario=@idUsuario");
            return query;
        }

        public StringBuilder catalogoUsuario()
        {
            StringBuilder query = new StringBuilder();
            // Takes no parameters. The inner joins drop any user whose idEmpleado has no employee
            // or whose employee has no persona, and rows are sorted by username.
            query.Append("select A.idUsuario,A.username,A.estatus,concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as empleadoStr ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.USUARIO));
            query.Append(string.Format("inner join {0} B on (A.idEmpleado=B.idEmpleado)", Objetos.Tablas.EMPLEADO));
            query.Append(string.Format("inner join {0} C on (B.idPersona=C.idPersona)", Objetos.Tablas.PERSONA));
            query.Append("order by A.username ");
            return query;
        }
    }
}
