/*
 * Builds the sucursal update and the single-sucursal lookup as StringBuilder text with @
 * placeholders. The caller binds and runs each statement; the two methods share no state. Both use
 * @idSucursal as the key.
 */
using System.Text;

namespace Common.Querys
{
    public class ConsultaSucursal
    {
        /// <summary>
        /// Overwrites every listed column, including idEstado and abreviatura, so the caller must
        /// bind all of them. idSucursal is only the key and is never changed here.
        /// </summary>
        public StringBuilder actualizarSucursal()
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Objetos.Tablas.SUCURSAL));
            query.Append("set descripcion=@descripcion, ");
            query.Append("telefono=@telefono, ");
            query.Append("propietario=@propietario, ");
            query.Append("correo=@correo, ");
            query.Append("fax=@fax, ");
            query.Append("rfc=@rfc, ");
            query.Append("cp=@cp, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("usuarioModificacion=@usuarioModificacion, ");
            query.Append("abreviatura=@abreviatura, ");
            query.Append("idEstado=@idEstado ");
            query.Append("where idSucursal=@idSucursal");
            return query;

        }

        public StringBuilder sucursalPorId()
        {
            StringBuilder query = new StringBuilder();
            // Returns only id, description and abreviatura, which is enough to label a sucursal
            // without loading the full row.
            query.Append("select idSucursal, descripcion, abreviatura ");
            query.Append(string.Format("from {0} ", Objetos.Tablas.SUCURSAL));
            query.Append("where idSucursal=@idSucursal");
            return query;
        }
    }
}
