/*
 * Builds the text of MySQL queries about shipments (the envio table) and returns it in a
 * StringBuilder for the caller to run. Table names come from Objetos.Tablas constants and are
 * formatted into the text. Filter values are @ parameters that the caller must bind, except in
 * replicarFlujo, which writes its two numeric arguments straight into the SQL. Each method starts
 * a new builder and none share state, so the calls can come in any order. Numeric codes for
 * modoEnvio, tipo and estatus become display text through CASE expressions.
 */
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaEnvios
    {
        public StringBuilder obtenerPedidosEnviados(bool buscarCancelados=false,int consecutivo=0)
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select A.idEnvio, A.consecutivo, B.descripcion, A.estatus, A.idRemision, A.motivoCancelacion, A.fechaCancelacion, A.usuarioCancelacion, ");
            // fechaPago is an alias of fechaEntrega, not of a payment column.
            sb_Query.Append("A.fechaCreacion,A.fechaEntrega,A.total,A.abono,A.restante,A.fechaEntrega as fechaPago, ");
            // Codes outside 1-4 produce NULL, because neither CASE has an else branch.
            sb_Query.Append("(case A.modoEnvio when 1 then 'Por Cobrar' when 2 then 'Pago Parcial' when 3 then 'Pagado' when 4 then 'Firma' end) as modoEnvio, ");
            sb_Query.Append("(case C.tipo when 1 then 'Pedido' when 2 then 'Crédito' when 3 then 'N. sin Envio' when 4 then 'C. se lo Lleva' end) as tipoCadena, ");
            sb_Query.Append("D.descripcion as origen, ");
            sb_Query.Append("D.idSucursal, ");
            sb_Query.Append("A.comentarios, A.tipo, A.numeroViaje, A.viajeCompleto ");
            // B and D both join the branch table on idSucursalDestino, so descripcion, origen and
            // idSucursal all describe the destination branch.
            sb_Query.Append(String.Format("from {0} A inner join {1} B on (A.idSucursalDestino=B.idSucursal) ",Objetos.Tablas.ENVIO, Objetos.Tablas.SUCURSAL));
            sb_Query.Append(String.Format("inner join {0} C on (A.idRemision=C.idRemision) ", Objetos.Tablas.REMISION));
            sb_Query.Append(String.Format("inner join {0} D on (A.idSucursalDestino=D.idSucursal) ", Objetos.Tablas.SUCURSAL));
            sb_Query.Append("where A.idSucursalOrigen=@idSucursalOrigen ");
            // This narrows the result to status 6 only. It does not add cancelled rows to the
            // others.
            if (buscarCancelados)
            {
                sb_Query.Append("and A.estatus=6 ");
            }
            if (consecutivo > 0)
            {
                sb_Query.Append("and C.consecutivo=@consecutivo ");
            }
            else
            {
                // The parentheses keep the OR alternatives inside the AND with the origin branch.
                // Without them, a row from any branch that matched a later date test would be
                // returned.
                sb_Query.Append("and ( ");
                sb_Query.Append("DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                sb_Query.Append("or DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                if (buscarCancelados)
                {
                    // The cancellation-date alternative exists only in the date mode, so a lookup
                    // by consecutivo never checks cancellation dates.
                    sb_Query.Append("or DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                }
                sb_Query.Append(") ");
            }
            sb_Query.Append("order by A.estatus,A.idSucursalDestino, A.consecutivo, A.numeroViaje");
            return sb_Query;
        }

        public StringBuilder obtenerPedidosRecibidos(int consecutivo = 0)
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select A.idEnvio, A.consecutivo, B.descripcion, A.estatus, A.idRemision, A.motivoCancelacion, A.fechaCancelacion, A.usuarioCancelacion,A.fechaCreacion,A.fechaEntrega, ");
            sb_Query.Append("A.fechaCreacion,A.fechaEntrega,A.total,A.abono,A.restante,A.fechaEntrega as fechaPago, ");
            sb_Query.Append("(case A.modoEnvio when 1 then 'Por Cobrar' when 2 then 'Pago Parcial' when 3 then 'Pagado' when 4 then 'Firma' end) as modoEnvio, ");
            sb_Query.Append("(case C.tipo when 1 then 'Pedido' when 2 then 'Crédito' when 3 then 'N. sin Envio' when 4 then 'C. se lo Lleva' end) as tipoCadena, ");
            sb_Query.Append("D.descripcion as origen, ");
            sb_Query.Append("D.idSucursal, ");
            sb_Query.Append("A.comentarios, A.tipo, A.numeroViaje, A.viajeCompleto, A.viajePagado ");
            sb_Query.Append(String.Format("from {0} A inner join {1} B on (A.idSucursalOrigen=B.idSucursal) ", Objetos.Tablas.ENVIO, Objetos.Tablas.SUCURSAL));
            sb_Query.Append(String.Format("inner join {0} C on (A.idRemision=C.idRemision) ", Objetos.Tablas.REMISION));
            sb_Query.Append(String.Format("inner join {0} D on (A.idSucursalOrigen=D.idSucursal) ", Objetos.Tablas.SUCURSAL));
            sb_Query.Append("where A.idSucursalDestino=@idSucursalDestino ");
            if (consecutivo == 0)
            {
                // Matches a row when its delivery day or its creation day falls in [@fechaInicio,
                // @fechaFin]. The time of day is dropped by DATE_FORMAT.
                sb_Query.Append("and (DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin or DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin) ");
            }
            else
            {
                sb_Query.Append("and C.consecutivo=@consecutivo ");
            }
            sb_Query.Append("order by A.estatus,A.idSucursalOrigen, A.consecutivo, A.numeroViaje");

            return sb_Query;
        }

        public StringBuilder obtenerInformacionEnvio()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select A.idEnvio,A.idRemision,A.consecutivo,A.fechaEntrega,A.idSucursalOrigen,A.tipo,A.modoEnvio,A.total,A.abono,A.restante,A.montosCeros,A.idSucursalDestino, A.envia,A.comentarios,A.estatus,A.numeroImpresion,A.fechaCargado,A.fechaEnRuta,A.fechaEntregado,A.observacionesSalida,A.chofer,A.checador, A.observacionesEntrega,A.motivoCancelacion,A.fechaCancelacion,A.usuarioCancelacion,A.usuarioCreacion,A.fechaCreacion,A.usuarioModificacion,A.fechaModificacion, B.descripcion,A.idCamion,A.fechaPago,A.usuarioPago, A.usuarioClienteLleva, A.fechaClienteLleva, A.fechaProceso, A.fechaBloqueo, A.numeroViaje, A.viajeCompleto, A.viajePagado,A.esFaltante,A.abonoOriginal,A.faltanteOriginal,A.montoOriginal,A.viajesMultiples, A.usuarioImpreso, A.fechaImpreso, A.usuarioProceso, A.usuarioCargado, A.usuarioEnRuta, A.usuarioEntregado, A.kmInicial, A.kmFinal, A.llegadaCliente, A.salidaCliente, A.usuarioBloqueo ");
            sb_Query.Append(String.Format("from {0} A inner join {1} B on (A.idSucursalOrigen = B.idSucursal)", Objetos.Tablas.ENVIO, Objetos.Tablas.SUCURSAL));
            sb_Query.Append("where A.idEnvio=@idEnvio");
            return sb_Query;
        }

        public StringBuilder buscarRemisionEnvio()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select idRemision, numeroCotizacion, consecutivo, ");
            sb_Query.Append("tipo, idCliente, idDomicilio, fechaEntrega, ");
            sb_Query.Append("idSucursal, recibe, estatus, descuento, ");
            sb_Query.Append("monto, iva, parametro, envio, envioDomingo, ");
            sb_Query.Append("total, impreso, atiende, entrega, fechaPago, ");
            sb_Query.Append("motivoCancelacion, llaveComprobante, esFrente, ");
            sb_Query.Append("fleteDomingo, pagado, envioExpress, ");
            sb_Query.Append("envioCredito, mejoravit, numeroImpresion, usuarioCreacion, ");
            sb_Query.Append("fechaCreacion, usuarioCancelacion, fechaCancelacion, comentarios, usuarioPago, sucursalPago, esTransferencia, equipoDeSeguridad, canal ");
            sb_Query.Append(String.Format("from {0} ",Objetos.Tablas.REMISION));
            sb_Query.Append("where idRemision=@idRemision ");
            sb_Query.Append("and consecutivo=@consecutivo ");
            return sb_Query;
        }

        public StringBuilder buscarProductosEnvio(bool vieneDeVentana,int numeroDeViajes)
        {
            StringBuilder sb_Query = new StringBuilder();     
            sb_Query.Append("select A.idProductoenvio, A.idEnvio, A.idProducto, ");
            sb_Query.Append("A.cantidad,A.cantidadEnviar, A.precio, A.importe, A.iva, A.subtotal, ");
            // Uses the line's own description when its trimmed text is non-empty, and the catalog
            // description otherwise. A NULL line description matches no WHEN, so it falls to else
            // and stays NULL. The raw line text is also returned as descripcionAlternativa.
            sb_Query.Append("A.descuento, A.total, (case length(trim(A.descripcion)) when 0 then B.descripcion else A.descripcion end) as descripcion, B.codigoInterno, B.productoReferencia, B.cantidadVenta,A.atipica,A.consecutivoPromocion,A.idIncidenciaCliente,A.precioCompra, B.peso, ");
            sb_Query.Append("A.idProductoPromocion, A.descripcion as descripcionAlternativa ");
            sb_Query.Append(String.Format("from {0} A ",Objetos.Tablas.PRODUCTO_ENVIO));
            sb_Query.Append(String.Format("inner join {0} B on (A.idProducto=B.idProducto) ", Objetos.Tablas.PRODUCTO));
            sb_Query.Append(String.Format("inner join {0} C on (A.idEnvio=C.idEnvio) ", Objetos.Tablas.ENVIO));
            // The always-true 1=1 lets each appended condition begin with "and" whichever branch
            // is taken.
            sb_Query.Append("where 1=1 ");
            if (vieneDeVentana && numeroDeViajes > 1)
            {
                sb_Query.Append("and	C.idRemision=@idRemision ");
            }
            else
            {
                sb_Query.Append("and A.idEnvio=@idEnvio ");
            }
            sb_Query.Append("and A.idProducto = B.idProducto ");
            return sb_Query;
        }

        public StringBuilder buscarEnviosCobro()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select A.idEnvio,A.consecutivo,B.fechaCreacion as fechaPedido,concat(D.nombre,' ', D.apellidoPaterno, ' ', D.apellidoMaterno) as cliente, ");
            sb_Query.Append("E.descripcion as origen,A.fechaCreacion as fechaEnvio,F.descripcion as destino,A.idSucursalOrigen,A.idSucursalDestino, ");
            // Only status codes 10, 11 and 12 get labels. Any other status yields NULL.
            sb_Query.Append("A.tipo,A.restante as monto,(case A.estatus when 10 then 'Por Cobrar' when 11 then 'Pagado' when 12 then 'Por Eliminar' end) as estatus, A.idRemision, A.numeroViaje, A.viajeCompleto, A.viajePagado ");
            sb_Query.Append(String.Format("from {0} A ",Objetos.Tablas.ENVIO));
            sb_Query.Append(String.Format("inner join {0} B on (A.idRemision=B.idRemision) ", Objetos.Tablas.REMISION));
            sb_Query.Append(String.Format("inner join {0} C on (B.idCliente=C.idCliente) ", Objetos.Tablas.CLIENTE));
            sb_Query.Append(String.Format("inner join {0} D on (C.idPersona=D.idPersona) ", Objetos.Tablas.PERSONA));
            sb_Query.Append(String.Format("inner join {0} E on (A.idSucursalOrigen=E.idSucursal) ", Objetos.Tablas.SUCURSAL));
            sb_Query.Append(String.Format("inner join {0} F on (A.idSucursalDestino=F.idSucursal) ", Objetos.Tablas.SUCURSAL));
            sb_Query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            sb_Query.Append("and A.tipo = 2 ");
            // The same named parameter appears twice, and one bound value serves both places.
            sb_Query.Append("and (A.idSucursalOrigen = @idSucusal or A.idSucursalDestino = @idSucusal) ");
            return sb_Query;
        }
        public StringBuilder buscarEnvioExistente()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select A.idEnvio,A.estatus,B.pagado, A.idSucursalDestino,B.sucursalPago as idSucursalPago, A.tipo, A.idRemision, A.numeroViaje, A.viajeCompleto, A.viajePagado, ");
            // fechaEstatus picks the timestamp that belongs to the current status. Example:
            // estatus 4 gives fechaEnRuta. Any code not listed falls back to fechaModificacion.
            sb_Query.Append("(case A.estatus ");
            sb_Query.Append("when 0 then A.fechaCreacion ");
            sb_Query.Append("when 1 then A.fechaModificacion ");
            sb_Query.Append("when 2 then A.fechaProceso ");
            sb_Query.Append("when 3 then A.fechaCargado ");
            sb_Query.Append("when 4 then A.fechaEnRuta ");
            sb_Query.Append("when 5 then A.fechaEntregado ");
            sb_Query.Append("when 6 then A.fechaCancelacion ");
            sb_Query.Append("when 7 then A.fechaBloqueo ");
            sb_Query.Append("when 8 then A.fechaCLienteLleva ");
            sb_Query.Append("else A.fechaModificacion ");
            sb_Query.Append("end ) as fechaEstatus,esFaltante,abonoOriginal,faltanteOriginal,montoOriginal ");
            sb_Query.Append(String.Format("from {0} A ",Objetos.Tablas.ENVIO));
            sb_Query.Append(String.Format("inner join {0} B on (A.idRemision=B.idRemision) ", Objetos.Tablas.REMISION));
            sb_Query.Append("where A.idRemision=@idRemision ");
            sb_Query.Append("and A.consecutivo=@consecutivo ");
            sb_Query.Append("and A.idSucursalOrigen=@idSucursalOrigen ");
            sb_Query.Append("order by B.pagado desc ");

            return sb_Query;
        }
        public StringBuilder replicarFlujo(int numeroViaje,long idEnvio)
        {
            StringBuilder sb_Query = new StringBuilder();
            // The column list and the select list are matched by position. Adding or moving a
            // column in one without the other shifts every later value.
            sb_Query.Append("insert into envio(idEnvio,idRemision,consecutivo,fechaEntrega,idSucursalOrigen,tipo,modoEnvio,total,abono,restante,montosCeros,idSucursalDestino, ");
            sb_Query.Append("envia,comentarios,estatus,numeroImpresion,fechaCargado,fechaEnRuta,fechaEntregado,observacionesSalida,chofer,checador,observacionesEntrega, ");
            sb_Query.Append("motivoCancelacion,fechaCancelacion,usuarioCancelacion,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,fechaProceso,fechaBloqueo, ");
            sb_Query.Append("idCamion,fechaPago,usuarioPago,usuarioClienteLleva,fechaClienteLleva,costoViaje,numeroViaje,viajeCompleto,viajePagado,esFaltante,abonoOriginal,faltanteOriginal,montoOriginal,viajesMultiples)");
            sb_Query.Append(String.Format("select {0},idRemision,consecutivo,fechaEntrega,idSucursalOrigen,tipo,modoEnvio,total,abono,restante,montosCeros,idSucursalDestino, ",idEnvio));
            // The copy restarts its workflow at estatus 1. Loading, route and delivery timestamps
            // reset to '0001-01-01', text fields to '', and chofer and checador to -1. Identity,
            // amounts, branches and creation data are carried over.
            sb_Query.Append("envia,comentarios,1,numeroImpresion,'0001-01-01','0001-01-01','0001-01-01','',-1,-1,'', ");
            sb_Query.Append("'','0001-01-01','',usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,'0001-01-01', ");
            // The lock date resets and idCamion becomes -1, while payment data is copied.
            // Client-pickup fields become NULL, costoViaje becomes 0, and viajeCompleto and
            // viajePagado restart at 0.
            sb_Query.Append(String.Format("'0001-01-01',-1,fechaPago,usuarioPago,null,null,0,{0},0,0,@esFaltante,abonoOriginal,faltanteOriginal,montoOriginal,viajesMultiples ",numeroViaje));
            sb_Query.Append(String.Format("from {0} ",Objetos.Tablas.ENVIO));
            sb_Query.Append("where idEnvio=@idEnvio ");
            sb_Query.Append("and numeroViaje=1 ");
            sb_Query.Append("and tipo not in (2) ");
            return sb_Query;
        }

    }
}
