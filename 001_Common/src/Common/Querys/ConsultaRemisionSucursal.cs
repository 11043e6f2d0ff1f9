using Common.Objetos;
using System.Linq;
using System.Text;

namespace Common.Querys
{
	public class ConsultaRemisionSucursal
	{
        public StringBuilder remisionesSucursalLocales()
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	0 as idRemisionSucursal,A.idRemision,(case when A.consecutivo = 0 then A.numeroCotizacion else A.consecutivo end ) as consecutivo,concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
            resultado.Append("concat(D.calle,', ', D.numero, ', ', E.descripcion, ', ', F.descripcion, ', ', E.codigoPostal,', ', D.entrecalles, ', REF: ', D.referencias) as direccion, ");
            resultado.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fecha,H.idSucursal as sucursalOrigen, ");
            resultado.Append("(case when G.idSucursalFrente is null then -1 else G.idSucursalFrente end) as sucursalDestino,(case when A.consecutivo = 0 then 13 else (case when G.estatus is null then 0 else G.estatus end) end) as estatus, A.idSucursal as idSucursalOrigen, ifnull(G.idSucursalFrente,-1) as idSucursalDestino, ");
            resultado.Append("cast(A.pagado as char) as pagado,ifnull(A.sucursalPago,-1) as sucursalPago,A.usuarioPago,(case A.estatus when -1 then 0 else A.estatus end) as estatusVentas,ifnull(A.fechaPago,'0001-01-01 00:00:00') as fechaPago, ");
            resultado.Append("B.idCliente ");
            resultado.Append(string.Format("from {0} A ", Tablas.REMISION));
            resultado.Append(string.Format("inner join {0} B on (A.idCliente=B.idCliente) ", Tablas.CLIENTE));
            resultado.Append(string.Format("inner join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            resultado.Append(string.Format("inner join {0} D on (A.idDomicilio=D.idDomicilio) ", Tablas.DOMICILIO));
            resultado.Append(string.Format("inner join {0} E on (D.idColonia=E.idColonia) ", Tablas.COLONIA));
            resultado.Append(string.Format("inner join {0} F on (F.idMunicipio=E.idMunicipio) ", Tablas.MUNICIPIO));
            resultado.Append(string.Format("left join {0} G on (A.idRemision=G.idRemision) ", Tablas.FLUJO_REMISION));
            resultado.Append(string.Format("inner join {0} H on (A.idSucursal=H.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append(string.Format("left join {0} I on (G.idSucursalFrente=I.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append("where A.fechaCreacion>=@fecha ");

            return resultado;
        }
        public StringBuilder remisionesSucursalInternet(long idCliente = 0)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	A.idRemisionSucursal,A.idRemision,A.consecutivo,A.cliente,A.direccion,DATE_FORMAT(A.fecha,'%d/%m/%Y %H:%i:%s') as fecha, ");
            resultado.Append("B.descripcion as sucursalOrigen,(case when C.idSucursal is null then '' else C.descripcion end) as sucursalDestino, A.sucursalOrigen as idSucursalOrigen, ");
            resultado.Append("A.sucursalDestino as idSucursalDestino, ");
            resultado.Append("cast(A.pagado as char) as pagado,ifnull(A.sucursalPago,-1) as sucursalPago,A.usuarioPago,(case A.estatus when -1 then 0 else A.estatus end) as estatusVentas,ifnull(A.fechaPago,'0001-01-01 00:00:00') as fechaPago, ");
            resultado.Append("A.idCliente, A.estatus, ");
            resultado.Append("ifnull((case when A.estatus = 9 then D.estatus else -1 end), -1) as estatusFrente ");
            resultado.Append(string.Format("from 	{0} A ", Tablas.REMISION_SUCURSAL));
            resultado.Append(string.Format("inner	join {0} B on (A.sucursalOrigen=B.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append(string.Format("left	join {0} C on (A.sucursalDestino=C.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append(string.Format("left	join {0} D on (A.idRemision=D.idRemision and D.numeroViaje = 1) ", Tablas.ENVIO));

            resultado.Append("where 1=1 ");
            if(idCliente > 0)
            {
                resultado.Append("and A.idCliente=@idCliente ");
                resultado.Append("and A.fecha>=DATE_ADD(NOW(), INTERVAL -1 DAY) ");
            } else
            {
                resultado.Append("and A.fecha>=@fecha ");
            }
            
            return resultado;
        }

        public StringBuilder traspasosSucursalLocales()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select	A.idTraspaso,A.consecutivo,A.idSucursalOrigen,B.descripcion as sucursalOrigen,A.idSucursalDestino, C.descripcion as sucursalDestino,A.fechaCreacion as fecha,A.estatus as estatusTraspaso, ");
            resultado.Append("A.usuarioCreacion,A.atendio,A.fechaEntrega, 0 as total, 0 as productos, A.tipo ");
            resultado.Append(string.Format("from {0} A ", Tablas.TRASPASO));
            resultado.Append(string.Format("inner	join sucursal B on (A.idSucursalOrigen=B.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append(string.Format("inner	join sucursal C on (A.idSucursalDestino=C.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append("where A.fechaCreacion>=@fecha ");
            return resultado;
        }

        public StringBuilder traspasosSucursalInternet(long consecutivo=0)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select	A.idTraspaso,A.consecutivo,A.idSucursalOrigen,B.descripcion as sucursalOrigen,A.idSucursalDestino, C.descripcion as sucursalDestino,A.fechaCreacion as fecha,A.estatus as estatusTraspaso, ");
            resultado.Append("A.usuarioCreacion,A.atendio,A.fechaEntrega,D.total,D.productos, A.tipo ");
            resultado.Append(string.Format("from {0} A ", Tablas.TRASPASO));
            resultado.Append(string.Format("inner	join {0} B on (A.idSucursalOrigen=B.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append(string.Format("inner	join {0} C on (A.idSucursalDestino=C.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append("inner	join ( ");
            resultado.Append("select	A.idTraspaso, sum(A.cantidad*B.precioVenta) as total, count(0) as productos ");
            resultado.Append("from 	productotraspaso A ");
            resultado.Append("inner	join producto B on (A.idProducto=B.idProducto) ");
            resultado.Append("group 	by A.idTraspaso ");
            resultado.Append(") D on (A.idTraspaso = D.idTraspaso) ");
            resultado.Append("where 1=1 ");
            if (consecutivo>0)
            {
                resultado.Append(string.Format("and A.consecutivo={0} ", consecutivo));
            } else
            {
                resultado.Append("and A.fechaCreacion>=@fecha ");
            }
            
            resultado.Append("order by A.fechaCreacion desc ");
            
            return resultado;
        }

    }
}
