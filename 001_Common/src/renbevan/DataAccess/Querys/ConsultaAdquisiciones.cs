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

            strSql.Append("where A.idEmpleado=@idEmpleado ");
            strSql.Append("order by A.fechaCreacion desc");
            
            return strSql;
        }
    }

    public class ConsultaAdquisicion
    {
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
    }
}
