/*
 * Builds SQL text for suppliers: the list of active suppliers, a full update of a supplier row,
 * and the products tied to one supplier together with their branch stock. Each method returns a
 * new StringBuilder with @parameters for the caller to bind, and supplier display names are built
 * from the linked person row.
 */
using Common.Objetos;
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    /// <summary>
    /// Clase de consultas de la tabla proveedor
    /// Proyecto: CallCenter
    /// </summary>
    public class ConsultaProveedor
    {
        /// <summary>
        /// Lista de proveedores.
        /// </summary>
        public StringBuilder listaProveedor(Boolean exportar=false)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select A.idProveedor, ");
            // Persons of type F get their name and both surnames joined by spaces, and all others
            // get the name alone. In MySQL, concat returns NULL if any part is NULL.
            query.Append("case B.tipoPersona ");
            query.Append("when 'F' then ");
            query.Append("concat(B.nombre, ' ', B.apellidoPaterno, ' ', B.apellidoMaterno) ");
            query.Append("else ");
            query.Append("B.nombre ");
            query.Append("end as proveedor, ");
            query.Append("A.telefono, A.contacto, A.condicion, A.correo, A.idPersona ");
            // For export, the area and contact-mode codes become text labels, where -2 means all
            // and -1 means none, and any unlisted code becomes an empty string. Otherwise the raw
            // codes are returned.
            if (exportar) {
                query.Append(", (case A.areaProveedor when -2 then 'TODAS' when -1 then 'NINGUNA' when 0 then 'FERRETERIA' when 1 then 'CONSTRUCCION' when 2 then 'TALLER' else '' end) as areaProveedor ");
                query.Append(", (case A.modoContacto when -2 then 'TODOS' when -1 then 'NINGUNO' when 0 then 'WHATSAPP' when 1 then 'PORTAL' when 2 then 'LLAMADA' else '' end) as modoContacto ");
            }
            else
            {
                query.Append(", A.areaProveedor, A.modoContacto ");
            }
            query.Append(string.Format("from {0} A ", Tablas.PROVEEDOR));
            query.Append(string.Format("inner join {0} B on A.idPersona=B.idPersona ", Tablas.PERSONA));
            query.Append("where A.estatus=1 ");
            // Ordering by position 2 sorts by the built supplier name, and only active suppliers
            // are listed.
            query.Append("order by 2 ");

            return query;
        }
        /// <summary>
        /// Actualizar proveedor.
        /// </summary>
        /// <returns></returns>
        public StringBuilder actualizarProveedor()
        {
            StringBuilder query = new StringBuilder();
            // Every listed column is overwritten, so all parameters must be bound even when only
            // one field changed.
            query.Append(string.Format("update {0} ", Tablas.PROVEEDOR));
            query.Append("set telefono = @telefono, ");
            query.Append("telefono2 = @telefono2, ");
            query.Append("observaciones = @observaciones, ");
            query.Append("contacto = @contacto, ");
            query.Append("fax = @fax, ");
            query.Append("condicion = @condicion, ");
            query.Append("correo = @correo, ");
            query.Append("contactoCompra = @contactoCompra, ");
            query.Append("contactoPago = @contactoPago, ");
            query.Append("metodoEnvio = @metodoEnvio, ");
            query.Append("estatus = @estatus, ");
            query.Append("fechaModificacion = @fechaModificacion, ");
            query.Append("usuarioModificacion = @usuarioModificacion, ");
            query.Append("diasEntrega = @diasEntrega, ");
            query.Append("areaProveedor = @areaProveedor, ");
            query.Append("modoContacto = @modoContacto, ");
            query.Append("metodoSurtido = @metodoSurtido, ");
            query.Append("formaPago = @formaPago ");
            query.Append("where idProveedor= @idProveedor");

            return query;
        }

        /// <summary>
        /// Lista de productos por proveedores.
        /// </summary>
        public StringBuilder productosProveedor()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select	A.idProducto, B.codigoInterno, B.descripcion, A.idProveedor, ");
            query.Append("case D.tipoPersona when 'F' then concat(D.nombre,' ',D.apellidoPaterno,' ',D.apellidoMaterno) else D.nombre end as proveedor, E.existencia ");
            query.Append("from 	( ");
            // Products are those whose main supplier is this one plus those linked through the
            // supplier-product table. UNION drops the duplicate when a product appears in both.
            query.Append("select	idProducto,idProveedor ");
            query.Append(string.Format("from 	{0} ",Tablas.PRODUCTO));
            query.Append("where 	idProveedor = @idProveedor ");
            query.Append("union ");
            query.Append("select 	idProducto,idProveedor ");
            query.Append(string.Format("from 	{0} ",Tablas.PROVEEDOR_PRODUCTO));
            query.Append("where 	idProveedor = @idProveedor) A ");
            query.Append(string.Format("inner	join {0} B on (A.idProducto=B.idProducto)  ", Tablas.PRODUCTO));
            query.Append(string.Format("inner	join {0} C on (A.idProveedor=C.idProveedor)  ",Tablas.PROVEEDOR));
            query.Append(string.Format("inner	join {0} D on (C.idPersona=D.idPersona)  ",Tablas.PERSONA));
            // Stock comes from the branch row of the product's productoReferencia for @idSucursal.
            // The inner join drops any product that has no such row.
            query.Append(string.Format("inner	join {0} E on (B.productoReferencia=E.idProducto and idSucursal=@idSucursal);  ",Tablas.PRODUCTO_SUCURSAL));
            return query;
        }


    }
}
