/*
 * Builds SQL text for duplicate checks on phone numbers and supplier-product links, a listing of a
 * product's suppliers, and the step that keeps one principal supplier. Each check returns the ids
 * of matching rows, so a non-empty result means a clash. Passing a positive id leaves that row out
 * of the check.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaVarias
    {
        public StringBuilder validarTelefonoExistente(long idTelefono)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select idTelefono ");
            strSql.Append(string.Format("from {0} ", Tablas.TELEFONO));

            strSql.Append("where 1=1 ");
            strSql.Append("and telefono=@telefono ");
            
            // With idTelefono 0 or less, any row holding the number is a clash. With idTelefono
            // 15, row 15 itself is excluded, so checking row 15's own number finds no clash unless
            // another row has it.
            if (idTelefono > 0)
            {
                strSql.Append("and idTelefono <>@idTelefono ");
            }

            return strSql;
        }

        /// <summary>
        /// A clash here means the same supplier, product and branch are already linked. The id
        /// argument leaves one row out, as in validarTelefonoExistente.
        /// </summary>
        public StringBuilder validarProveedorExistente(long idProveedorProducto)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select idProveedor ");
            strSql.Append(string.Format("from {0} ", Tablas.PROVEEDOR_PRODUCTO));

            strSql.Append("where 1=1 ");
            strSql.Append("and idProveedor=@idProveedor ");
            strSql.Append("and idProducto=@idProducto ");
            strSql.Append("and idSucursal=@idSucursal ");

            if (idProveedorProducto > 0)
            {
                strSql.Append("and idProveedorProducto <>@idProveedorProducto ");
            }

            return strSql;
        }

        public StringBuilder proveedoresProducto()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select A.idProveedorProducto,A.idProveedor, ");
            // Persons of type 'F' show the full name built from three parts; any other type shows
            // only nombre.
            strSql.Append("case C.tipoPersona when 'F' then concat(C.nombre, ' ', C.apellidoPaterno, ' ', C.apellidoMaterno) else C.nombre end as proveedor, ");
            strSql.Append("B.telefono, B.contacto, B.condicion, B.correo, A.idProducto, C.idPersona,A.fechaCreacion,A.esPrincipal ");
            strSql.Append(string.Format("from {0} A ", Tablas.PROVEEDOR_PRODUCTO));
            strSql.Append(string.Format("inner join {0} B on A.idProveedor=B.idProveedor ", Tablas.PROVEEDOR));
            strSql.Append(string.Format("inner join {0} C on B.idPersona=C.idPersona ", Tablas.PERSONA));

            // Suppliers whose estatus is not 1 are left out.
            strSql.Append("where B.estatus=1 ");
            strSql.Append("and A.idProducto=@idProducto ");
            strSql.Append("and A.idSucursal=@idSucursal ");

            return strSql;
        }
        
        public StringBuilder actualizarProveedorPrincipal()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("update {0} set ", Tablas.PROVEEDOR_PRODUCTO));
            strSql.Append("esPrincipal=0 ");
            strSql.Append("where idSucursal=@idSucursal ");
            strSql.Append("and esPrincipal=1 ");
            strSql.Append("and idProducto=@idProducto ");
            strSql.Append("and idProveedorProducto<>@idProveedorProducto ");

            return strSql;
        }
    }
}
