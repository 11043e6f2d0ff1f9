/*
 * Builds the SQL text, in MySQL syntax (DATE_FORMAT, now()), that saves a product's classification
 * and manages a purchase calendar of supplier and date entries. Each statement comes back in a
 * StringBuilder for the caller to run. Most methods only reference named @ parameters, which the
 * caller must bind. listaCalendarioCompras instead writes its filter values directly into the
 * text. The calendar queries share CALENDARIO_COMPRAS and join it through PROVEEDOR to PERSONA to
 * build the supplier's full name. validacionFechaProveedor lets a caller find an existing entry
 * for the same supplier and day before saving another one.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaClasificacion
    {
        public StringBuilder actualizarClasificacionPorcentaje()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set clasificacion=@clasificacion, sumaPorcentaje=@sumaPorcentaje where idProductoClasificacion=@idProductoClasificacion;", Tablas.PRODUCTO_CLASIFICACION));

            consulta.Append(string.Format("update {0} set clasificacion=@clasificacion where idProducto=@idProducto and idSucursal=@idSucursal;", Tablas.PRODUCTO_SUCURSAL));

            return consulta;
        }

        public StringBuilder agregarCalendarioCompras(int idCalendarioCompras = 0)
        {
            StringBuilder consulta = new StringBuilder();

            if (idCalendarioCompras == 0)
            {
                consulta.Append(string.Format("insert into {0} (fechaCompra,idProveedor,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion) values ", Tablas.CALENDARIO_COMPRAS));
                consulta.Append("(@fechaCompra,@idProveedor,@usuarioCreacion,now(),@usuarioModificacion,now()) ");
            }
            else
            {
                consulta.Append(string.Format("update {0} set ", Tablas.CALENDARIO_COMPRAS));
                consulta.Append("fechaCompra=@fechaCompra, ");
                consulta.Append("idProveedor=@idProveedor, ");
                consulta.Append("usuarioModificacion=@usuarioModificacion, ");
                consulta.Append("fechaModificacion=now() ");
                consulta.Append("where idCalendarioCompras=@idCalendarioCompras ");
            }

            return consulta;
        }

        /// <summary>
        /// The filters exclude each other. A positive id filters by that id alone and fechaCompra
        /// is ignored. With no id, a non-null fechaCompra filters by day. With neither, every
        /// calendar row is returned. The inner joins drop entries whose supplier has no PROVEEDOR
        /// or PERSONA row.
        /// </summary>
        public StringBuilder listaCalendarioCompras(int idCalendarioCompras=0, string fechaCompra=null)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select A.idCalendarioCompras, A.fechaCompra, A.idProveedor, A.usuarioCreacion,  ");
            consulta.Append("A.fechaCreacion, A.usuarioModificacion, A.fechaModificacion, ");
            consulta.Append("concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as nombreProveedor ");
            consulta.Append(string.Format("from {0} A ", Tablas.CALENDARIO_COMPRAS));
            consulta.Append(string.Format("inner join {0} B on (A.idProveedor=B.idProveedor) ", Tablas.PROVEEDOR));
            consulta.Append(string.Format("inner join {0} C on (B.idPersona = C.idPersona) ", Tablas.PERSONA));
            // "where 1=1" lets each optional condition be appended with a leading "and", whichever
            // of them are present.
            consulta.Append("where 1=1 ");

            if (idCalendarioCompras > 0)
            {
                // The id is an int, so it is formatted into the text as plain digits rather than
                // bound as a parameter.
                consulta.Append(string.Format("and A.idCalendarioCompras={0} ", idCalendarioCompras));
            }
            else
            {
                if (fechaCompra != null)
                {
                    // Backslashes and then single quotes are doubled so the value stays inside the
                    // quoted literal. The comparison is against the '%Y-%m-%d' text of the stored
                    // date, so fechaCompra must use four-digit years and zero-padded months and
                    // days for rows to match.
                    consulta.Append("and DATE_FORMAT(A.fechaCompra,'%Y-%m-%d')= '" + fechaCompra.Replace("\\", "\\\\").Replace("'", "''") + "' ");
                }
            }

            consulta.Append("order by A.fechacompra ");

            return consulta;
        }

        /// <summary>
        /// Formatting fechaCompra to a day ignores its time part, so any entry for that supplier on
        /// that day matches. An empty result means no entry exists.
        /// </summary>
        public StringBuilder validacionFechaProveedor()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select idCalendarioCompras ");
            consulta.Append(string.Format("from {0} ", Tablas.CALENDARIO_COMPRAS));
            consulta.Append("where idProveedor=@idProveedor ");
            consulta.Append("and DATE_FORMAT(fechaCompra,'%Y-%m-%d')=@fechaCompra ");

            return consulta;
        }

        /// <summary>
        /// The date is returned as day/month/year text and the supplier id is cast to char. "order
        /// by 4" sorts by the fourth selected column, the concatenated supplier name.
        /// </summary>
        public StringBuilder proveedorCompras()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select A.idCalendarioCompras, DATE_FORMAT(A.fechaCompra,'%d/%m/%Y') as fechaCompra, cast(A.idProveedor as char) as idProveedor,  ");
            consulta.Append("concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as nombreProveedor ");
            consulta.Append(string.Format("from {0} A ", Tablas.CALENDARIO_COMPRAS));
            consulta.Append(string.Format("inner join {0} B on (A.idProveedor=B.idProveedor) ", Tablas.PROVEEDOR));
            consulta.Append(string.Format("inner join {0} C on (B.idPersona = C.idPersona) ", Tablas.PERSONA));
            consulta.Append("where DATE_FORMAT(A.fechaCompra,'%Y-%m-%d')=@fechaCompra ");
            consulta.Append("order by 4 ");

            return consulta;
        }

        public StringBuilder eliminarCalendarioCompras()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("delete from {0} ", Tablas.CALENDARIO_COMPRAS));
            consulta.Append("where idCalendarioCompras=@idCalendarioCompras ");

            return consulta;
        }
    }
}
