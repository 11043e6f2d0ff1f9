using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaRenta
    {
        public StringBuilder buscarRenta(RentaDTO rentaDTO)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select idRenta, consecutivo,dias,secciones, tipo, idCliente, idDomicilio, fechaInicio, ");
            consulta.Append("fechaFin, idSucursal, recibe, estatus, monto, iva, total, impreso, ");
            consulta.Append("atiende, fechaPago, motivoCancelacion, llaveComprobante, fleteDomingo, ");
            consulta.Append("pagado, envioExpress, numeroImpresion, usuarioCreacion, fechaCreacion, ");
            consulta.Append("usuarioCancelacion, fechaCancelacion, comentarios, usuarioPago, sucursalPago, esTransferencia  ");
            consulta.Append(string.Format("from {0} ", Tablas.RENTA));
            consulta.Append("where 1=1 ");
            if (rentaDTO.idRenta == 0)
            {
                consulta.Append("and idSucursal=@idSucursal ");
                if (rentaDTO.consecutivo > 0)
                {
                    consulta.Append("and consecutivo=@consecutivo ");
                }
            }
            else
            {
                consulta.Append("and idRenta=@idRenta ");
            }

            return consulta;
        }

        public StringBuilder buscarProductosRenta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select A.idProductoRenta, A.idRenta, A.idProducto, ");
            consulta.Append("A.cantidad, A.precio, A.importe, A.iva, A.subtotal, ");
            consulta.Append("A.descuento, A.total, B.descripcion, B.codigoInterno, B.productoReferencia, B.cantidadVenta, A.idIncidenciaCliente ");
            consulta.Append(string.Format("from {0} A ", Tablas.PRODUCTO_RENTA));
            consulta.Append(string.Format("inner join {0} B on (A.idProducto =B.idProducto)", Tablas.PRODUCTO));
            consulta.Append("where A.idRenta=@idRenta ");

            return consulta;
        }
    }
}
