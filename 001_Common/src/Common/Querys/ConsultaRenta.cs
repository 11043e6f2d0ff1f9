/*
 * Builds the SQL for rentals. It reads a rental and its products, computes the next consecutive
 * number for a branch, inserts a rental and its product rows, and updates the print, cancellation
 * and payment fields. It also keeps a status row per rental in FLUJO_RENTA.
 * actualizarNumeroImpresion and flujoRenta both write FLUJO_RENTA, and the printing update changes
 * it only while the flow row still has the status passed as @estatusGuardado.
 */
using Common.Objetos;
using Common.ValueObjects;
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

        /// <summary>
        /// ifnull makes the first rental of a branch get 1. For example, a highest consecutivo of
        /// 41 gives 42.
        /// </summary>
        public StringBuilder siguienteConsecutivo()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("select ifnull(max(consecutivo),0)+1 from {0} where idSucursal=@idSucursal ", Tablas.RENTA));

            return consulta;
        }

        public StringBuilder guardarRenta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("insert into {0} (consecutivo,dias,secciones,tipo,idCliente,idDomicilio,fechaInicio,fechaFin,idSucursal,recibe,estatus,monto,iva,total, ", Tablas.RENTA));
            consulta.Append("impreso,atiende,fleteDomingo,pagado,envioExpress,numeroImpresion,usuarioCreacion,fechaCreacion,comentarios,esTransferencia) ");
            consulta.Append("values (@consecutivo,@dias,@secciones,@idTipo,@idCliente,@idDomicilio,@fechaInicio,@fechaFin,@idSucursal,@recibe,@estatus,@monto,@iva,@total, ");
            consulta.Append("@impreso,@atiende,@fleteDomingo,@pagado,@envioExpress,@numeroImpresion,@usuarioCreacion,@fechaCreacion,@comentarios,@esTransferencia) ");

            return consulta;
        }

        public StringBuilder guardarProductosRenta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("insert into {0} (idRenta,idProducto,cantidad,precio,importe,iva,subtotal,descuento,total,idIncidenciaCliente) ", Tablas.PRODUCTO_RENTA));
            consulta.Append("values (@idRenta,@idProducto,@cantidad,@precio,@importe,@iva,@subtotal,@descuento,@total,@idIncidenciaCliente) ");

            return consulta;
        }

        public StringBuilder actualizarNumeroImpresion()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set numeroImpresion=numeroImpresion+1,impreso=1,estatus=@estatus where idRenta=@idRenta; ", Tablas.RENTA));
            consulta.Append(string.Format("update {0} set estatus=@estatusFlujo,fechaEstatus=now(),impresora=@impresora where idRenta=@idRenta and estatus=@estatusGuardado ", Tablas.FLUJO_RENTA));

            return consulta;
        }

        public StringBuilder cancelarRenta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set estatus=@estatus,motivoCancelacion=@motivoCancelacion,usuarioCancelacion=@usuarioCancelacion,fechaCancelacion=now() ", Tablas.RENTA));
            consulta.Append("where idRenta=@idRenta and estatus<>@estatus ");

            return consulta;
        }

        public StringBuilder pagarRenta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set pagado=@pagado,usuarioPago=@usuarioPago,sucursalPago=@sucursalPago,fechaPago=now(),estatus=@estatus ", Tablas.RENTA));
            consulta.Append("where idRenta=@idRenta ");

            return consulta;
        }

        /// <summary>
        /// Add inserts a flow row with numeroViaje 1, and "insert ignore" skips a row that would
        /// break a unique key instead of raising an error. Update records the cancellation user,
        /// date and reason only for CANCELADO, and the leading comma continues the set list. Any
        /// other action reads the flow rows ordered by numeroViaje, with idRenta returned as
        /// idRemision.
        /// </summary>
        public StringBuilder flujoRenta(AccionesEntidad accion, FlujoPedido estatus = FlujoPedido.NINGUNO)
        {
            StringBuilder consulta = new StringBuilder();

            switch (accion)
            {
                case AccionesEntidad.Add:
                    consulta.Append(string.Format("insert ignore into {0} (idRenta,numeroViaje,estatus,fechaGuardado,fechaEstatus) values (@idRenta,1,@estatus,now(),now()) ", Tablas.FLUJO_RENTA));
                    break;
                case AccionesEntidad.Update:
                    consulta.Append(string.Format("update {0} set estatus=@estatus,fechaEstatus=now() ", Tablas.FLUJO_RENTA));
                    if (estatus == FlujoPedido.CANCELADO)
                    {
                        consulta.Append(",fechaCancelado=now(),usuarioCancelado=@usuario,motivoCancelacion=@motivoCancelacion ");
                    }
                    consulta.Append("where idRenta=@idRenta ");
                    break;
                default:
                    consulta.Append("select idRenta as idRemision,numeroViaje,estatus,fechaGuardado,fechaEstatus,impresora,fechaCancelado,usuarioCancelado,motivoCancelacion ");
                    consulta.Append(string.Format("from {0} where idRenta=@idRenta order by numeroViaje ", Tablas.FLUJO_RENTA));
                    break;
            }

            return consulta;
        }
    }
}
