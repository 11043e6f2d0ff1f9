/*
 * Builds SQL text for employee acquisitions (ConsultaAdquisiciones) and for the product lines of
 * an acquisition (ConsultaAdquisicion). The reads return joined description columns, and guardar
 * writes the columns that selectAdquisicionPorId reads. Both use the name idSucursalAdquisicion
 * for the branch. The caller binds every value as a parameter.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaAdquisiciones
    {
        public StringBuilder selectAdquisicionesEmpleado()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select A.idAdquisicionEmpleado,C.descripcion as concepto,A.comentarios,A.monto,A.fecha,A.estatus,A.fechaCreacion, A.usuarioCreacion, A.periodos, A.consecutivo,A.idSucursal,A.comentariosEstatus ");
            strSql.Append(string.Format("from {0} A ", Tablas.ADQUISICION_EMPLEADO));
            strSql.Append(string.Format("inner join {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            strSql.Append(string.Format("inner join {0} C on (A.codigoConcepto=C.codigo) ", Tablas.CATALOGO_ADQUISICION));

            // The estatus filter doubles as a wildcard: with @estatus=-1 the first test is true
            // and every status passes, while with @estatus=2 only rows at status 2 pass. The
            // employee join adds no columns, but it drops acquisitions that have no matching
            // employee.
            strSql.Append("where A.idEmpleado=@idEmpleado ");
            strSql.Append("and (@estatus=-1 or A.estatus=@estatus) ");
            strSql.Append("order by A.fechaCreacion desc");
            
            return strSql;
        }

        public StringBuilder selectAdquisicionPorId()
        {
            StringBuilder strSql = new StringBuilder();

            // idSucursal is returned as idSucursalAdquisicion, the parameter name the insert in
            // guardar binds, so a row read here can be saved with the same field names.
            strSql.Append("select A.idAdquisicionEmpleado,A.idEmpleado,A.codigoConcepto,C.descripcion as descripcionConcepto,A.comentarios,A.monto,A.fecha,A.estatus,A.tipo,A.periodos, ");
            strSql.Append("A.consecutivo,A.idSucursal as idSucursalAdquisicion,A.comentariosEstatus,A.fechaCreacion,A.usuarioCreacion,A.fechaModificacion,A.usuarioModificacion ");
            strSql.Append(string.Format("from {0} A ", Tablas.ADQUISICION_EMPLEADO));
            strSql.Append(string.Format("inner join {0} C on (A.codigoConcepto=C.codigo) ", Tablas.CATALOGO_ADQUISICION));
            strSql.Append("where A.idAdquisicionEmpleado=@idAdquisicionEmpleado ");

            return strSql;
        }

        /// <summary>
        /// With actualizar true the row is updated by its id, and idEmpleado, consecutivo,
        /// idSucursal and the creation fields stay as stored. Otherwise a new row is inserted with
        /// all of them. Every date comes from a parameter, not from the server clock.
        /// </summary>
        public StringBuilder guardar(bool actualizar = false)
        {
            StringBuilder strSql = new StringBuilder();

            if (actualizar)
            {
                strSql.Append(string.Format("update {0} set ", Tablas.ADQUISICION_EMPLEADO));
                strSql.Append("codigoConcepto=@codigoConcepto,comentarios=@comentarios,monto=@monto,fecha=@fecha,estatus=@estatus,tipo=@tipo,periodos=@periodos, ");
                strSql.Append("comentariosEstatus=@comentariosEstatus,fechaModificacion=@fechaModificacion,usuarioModificacion=@usuarioModificacion ");
                strSql.Append("where idAdquisicionEmpleado=@idAdquisicionEmpleado ");
            }
            else
            {
                strSql.Append(string.Format("insert into {0} (idEmpleado,codigoConcepto,comentarios,monto,fecha,estatus,tipo,periodos,consecutivo,idSucursal,comentariosEstatus,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion) ", Tablas.ADQUISICION_EMPLEADO));
                strSql.Append("values (@idEmpleado,@codigoConcepto,@comentarios,@monto,@fecha,@estatus,@tipo,@periodos,@consecutivo,@idSucursalAdquisicion,@comentariosEstatus,@fechaCreacion,@usuarioCreacion,@fechaModificacion,@usuarioModificacion) ");
            }

            return strSql;
        }
    }

    public class ConsultaAdquisicion
    {
        /// <summary>
        /// Lists the product lines of one acquisition with code, description and sale data from the
        /// product catalogue. The inner join drops any line whose product has no catalogue row.
        /// </summary>
        public StringBuilder productosAdquisicion()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select\tA.idProductoAdquisicion,A.idAdquisicion,A.idProducto,A.cantidad,A.precio, ");
            strSql.Append("A.importe,B.codigoInterno,B.descripcion,B.productoReferencia,B.cantidadVenta ");
            strSql.Append(string.Format("from\t{0} A ", Tablas.PRODUCTO_ADQUISICION));
            strSql.Append(string.Format("inner\tjoin {0} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO));

            strSql.Append("where 1=1 ");
            strSql.Append("and idAdquisicion=@idAdquisicion ");

            return strSql;
        }

        /// <summary>
        /// Inserts one line per call. importe is stored as supplied and is not computed from
        /// cantidad and precio.
        /// </summary>
        public StringBuilder insertarProductos()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("insert into {0} (idAdquisicion,idProducto,cantidad,precio,importe) ", Tablas.PRODUCTO_ADQUISICION));
            strSql.Append("values (@idAdquisicion,@idProducto,@cantidad,@precio,@importe) ");

            return strSql;
        }
    }
}
