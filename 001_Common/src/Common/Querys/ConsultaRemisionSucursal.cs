/*
 * Builds MySQL statements for sales notes (remisiones) and their quotation stage, product lines,
 * comments, payment and cancellation, plus the per-trip delivery flow, the products shipped on
 * each trip, branch transfers (traspasos) and users' trip assignments. Each method returns a new
 * StringBuilder and keeps no state; the caller runs it and binds the @ parameters that the chosen
 * branch emits. A row stays a quotation while consecutivo is 0: siguienteConsecutivo computes the
 * next number, generarRemision sets it only on a row still at 0, and cotizacionesVigentes lists
 * rows still at 0. Flow rows are keyed by remision and numeroViaje: registrarFlujo creates trip 1
 * and replicarFlujo copies it into later trips.
 */
using Common.Objetos;
using Common.ValueObjects;
using System.Linq;
using System.Text;

namespace Common.Querys
{
	public class ConsultaRemisionSucursal
	{
        public StringBuilder remisionesSucursalLocales()
        {
            StringBuilder resultado = new StringBuilder();

            // While consecutivo is 0 the quotation number is shown in its place, and the estatus
            // further down is forced to 13 regardless of the flow.
            resultado.Append("select	0 as idRemisionSucursal,A.idRemision,(case when A.consecutivo = 0 then A.numeroCotizacion else A.consecutivo end ) as consecutivo,concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
            resultado.Append("concat(D.calle,', ', D.numero, ', ', E.descripcion, ', ', F.descripcion, ', ', E.codigoPostal,', ', D.entrecalles, ', REF: ', D.referencias) as direccion, ");
            resultado.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fecha,H.idSucursal as sucursalOrigen, ");
            // A remision without a flow row gets -1 for the destination branch and 0 for estatus,
            // so those fields are never null.
            resultado.Append("(case when G.idSucursalFrente is null then -1 else G.idSucursalFrente end) as sucursalDestino,(case when A.consecutivo = 0 then 13 else (case when G.estatus is null then 0 else G.estatus end) end) as estatus, A.idSucursal as idSucursalOrigen, ifnull(G.idSucursalFrente,-1) as idSucursalDestino, ");
            // A stored estatus of -1 is reported as 0 in estatusVentas. A null sucursalPago
            // becomes -1, and a null fechaPago becomes '0001-01-01 00:00:00', which matches
            // DateTime.MinValue.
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
        /// <summary>
        /// Reads the REMISION_SUCURSAL rows with origin and destination branch names; a destination
        /// with no branch row gives an empty name.
        /// </summary>
        public StringBuilder remisionesSucursalInternet(long idCliente = 0)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	A.idRemisionSucursal,A.idRemision,A.consecutivo,A.cliente,A.direccion,DATE_FORMAT(A.fecha,'%d/%m/%Y %H:%i:%s') as fecha, ");
            resultado.Append("B.descripcion as sucursalOrigen,(case when C.idSucursal is null then '' else C.descripcion end) as sucursalDestino, A.sucursalOrigen as idSucursalOrigen, ");
            resultado.Append("A.sucursalDestino as idSucursalDestino, ");
            resultado.Append("cast(A.pagado as char) as pagado,ifnull(A.sucursalPago,-1) as sucursalPago,A.usuarioPago,(case A.estatus when -1 then 0 else A.estatus end) as estatusVentas,ifnull(A.fechaPago,'0001-01-01 00:00:00') as fechaPago, ");
            resultado.Append("A.idCliente, A.estatus, ");
            // estatusFrente carries the status of the first shipment only when the row's estatus
            // is 9; for any other estatus, or when no shipment row exists, it is -1.
            resultado.Append("ifnull((case when A.estatus = 9 then D.estatus else -1 end), -1) as estatusFrente ");
            resultado.Append(string.Format("from 	{0} A ", Tablas.REMISION_SUCURSAL));
            resultado.Append(string.Format("inner	join {0} B on (A.sucursalOrigen=B.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append(string.Format("left	join {0} C on (A.sucursalDestino=C.idSucursal) ", Tablas.SUCURSAL));
            // The numeroViaje = 1 condition keeps at most the first trip from the join, which
            // stops later trips from multiplying the rows.
            resultado.Append(string.Format("left	join {0} D on (A.idRemision=D.idRemision and D.numeroViaje = 1) ", Tablas.ENVIO));

            resultado.Append("where 1=1 ");
            // A positive idCliente limits the rows to that client over the last 24 hours measured
            // from NOW() and ignores @fecha; otherwise every client since @fecha is returned.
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
            // Per transfer, total sums cantidad times the product's current precioVenta, and
            // productos counts lines rather than units: 3 units at 10 plus 2 units at 5 gives
            // total 40 and productos 2. The inner join drops transfers that have no product lines.
            resultado.Append("select	A.idTraspaso, sum(A.cantidad*B.precioVenta) as total, count(0) as productos ");
            resultado.Append("from 	productotraspaso A ");
            resultado.Append("inner	join producto B on (A.idProducto=B.idProducto) ");
            resultado.Append("group 	by A.idTraspaso ");
            resultado.Append(") D on (A.idTraspaso = D.idTraspaso) ");
            resultado.Append("where 1=1 ");
            // A positive consecutivo is written into the SQL as a number and replaces the @fecha
            // filter entirely; the rows are always returned newest first.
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

        public StringBuilder siguienteConsecutivo(bool esCotizacion)
        {
            StringBuilder resultado = new StringBuilder();
            // Picks the column from esCotizacion and returns its maximum for the branch plus one:
            // a maximum of 41 yields 42, and a branch with no rows yields ifnull(null,0)+1 = 1.
            resultado.Append(string.Format("select ifnull(max({0}),0)+1 ", esCotizacion ? "numeroCotizacion" : "consecutivo"));
            resultado.Append(string.Format("from {0} ", Tablas.REMISION));
            resultado.Append("where idSucursal=@idSucursal ");
            return resultado;
        }

        public StringBuilder guardarRemision()
        {
            StringBuilder resultado = new StringBuilder();
            // The tipo column is filled from the @idTipo parameter, the same name that
            // buscarRemision uses as the alias when reading it back.
            resultado.Append(string.Format("insert into {0} (numeroCotizacion,consecutivo,tipo,idCliente,idDomicilio,fechaEntrega,idSucursal,recibe,estatus,descuento,monto,iva,parametro,envio,envioDomingo,total, ", Tablas.REMISION));
            resultado.Append("impreso,atiende,entrega,esFrente,fleteDomingo,pagado,envioExpress,envioCredito,mejoravit,montosCeros,numeroImpresion,usuarioCreacion,fechaCreacion,comentarios,esTransferencia,equipoDeSeguridad,canal) ");
            resultado.Append("values (@numeroCotizacion,@consecutivo,@idTipo,@idCliente,@idDomicilio,@fechaEntrega,@idSucursal,@recibe,@estatus,@descuento,@monto,@iva,@parametro,@envio,@envioDomingo,@total, ");
            resultado.Append("@impreso,@atiende,@entrega,@esFrente,@fleteDomingo,@pagado,@envioExpress,@envioCredito,@mejoravit,@montosCeros,@numeroImpresion,@usuarioCreacion,@fechaCreacion,@comentarios,@esTransferencia,@equipoDeSeguridad,@canal) ");
            return resultado;
        }

        public StringBuilder guardarProductosRemision(bool eliminarProductos)
        {
            StringBuilder resultado = new StringBuilder();
            // The two modes are exclusive: true returns only a delete of every product line of
            // @idRemision, and false returns only a single-line insert.
            if (eliminarProductos)
            {
                resultado.Append(string.Format("delete from {0} where idRemision=@idRemision ", Tablas.PRODUCTO_REMISION));
                return resultado;
            }
            resultado.Append(string.Format("insert into {0} (idRemision,idProducto,cantidad,cantidadEnviar,precio,importe,iva,subtotal,descuento,total,idSucursal,atipica,consecutivoPromocion,idIncidenciaCliente,precioCompra,idProductoPromocion,descripcion) ", Tablas.PRODUCTO_REMISION));
            // The descripcion column takes @descripcionAlternativa; when it is left blank,
            // buscarProductosRemision falls back to the product's own description.
            resultado.Append("values (@idRemision,@idProducto,@cantidad,@cantidadEnviar,@precio,@importe,@iva,@subtotal,@descuento,@total,@idSucursal,@atipica,@consecutivoPromocion,@idIncidenciaCliente,@precioCompra,@idProductoPromocion,@descripcionAlternativa) ");
            return resultado;
        }

        public StringBuilder buscarRemision(RemisionDTO remisionDTO)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select A.idRemision,A.numeroCotizacion,A.consecutivo,A.fechaEntrega,A.recibe,A.estatus,A.descuento,A.monto,A.iva,A.parametro,A.envio,A.envioDomingo,A.total, ");
            resultado.Append("A.impreso,A.atiende,A.entrega,A.fechaPago,A.motivoCancelacion,A.llaveComprobante,A.esFrente,A.fleteDomingo,A.pagado,A.envioExpress,A.mejoravit,A.envioCredito,A.montosCeros, ");
            resultado.Append("A.numeroImpresion,A.usuarioCreacion,A.fechaCreacion,A.usuarioCancelacion,A.fechaCancelacion,A.comentarios,A.usuarioPago,A.esTransferencia,A.equipoDeSeguridad,A.canal, ");
            resultado.Append("A.tipo as idTipo,A.idCliente,A.idDomicilio,B.idSucursal,B.descripcion,B.abreviatura,ifnull(A.sucursalPago,-1) as idSucursal ");
            resultado.Append(string.Format("from {0} A ", Tablas.REMISION));
            resultado.Append(string.Format("inner join {0} B on (A.idSucursal=B.idSucursal) ", Tablas.SUCURSAL));
            // With idRemision 0 the remision is found within @idSucursal by consecutivo when the
            // DTO's consecutivo is positive, and otherwise by numeroCotizacion; any non-zero
            // idRemision looks the row up directly.
            if (remisionDTO.idRemision == 0)
            {
                resultado.Append("where A.idSucursal=@idSucursal ");
                resultado.Append(remisionDTO.consecutivo > 0 ? "and A.consecutivo=@consecutivo " : "and A.numeroCotizacion=@numeroCotizacion ");
            }
            else
            {
                resultado.Append("where A.idRemision=@idRemision ");
            }
            return resultado;
        }

        public StringBuilder buscarProductosRemision()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select A.idProductoRemision,A.idProducto,A.cantidad,A.cantidad as cantidadOriginal,A.cantidadEnviar,A.precio,A.importe,A.iva,A.subtotal,A.descuento,A.total,A.idSucursal, ");
            // A null description, or one that trims to length 0 (for example '   '), is replaced
            // by the product catalogue description. The raw value is still returned as
            // descripcionAlternativa, and cantidadOriginal repeats cantidad.
            resultado.Append("(case length(trim(ifnull(A.descripcion,''))) when 0 then B.descripcion else A.descripcion end) as descripcion,B.codigoInterno,B.productoReferencia,B.cantidadVenta,B.peso, ");
            resultado.Append("A.atipica,A.consecutivoPromocion,A.idIncidenciaCliente,A.precioCompra,A.idProductoPromocion,A.descripcion as descripcionAlternativa ");
            resultado.Append(string.Format("from {0} A ", Tablas.PRODUCTO_REMISION));
            resultado.Append(string.Format("inner join {0} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO));
            resultado.Append("where A.idRemision=@idRemision ");
            resultado.Append("order by A.idProductoRemision ");
            return resultado;
        }

        public StringBuilder generarRemision()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("update {0} set consecutivo=@consecutivo,estatus=@estatus,comentarios=@comentarios ", Tablas.REMISION));
            // The consecutivo=0 guard means only a row still in the quotation stage is numbered; a
            // row that already has a consecutivo is left alone and the update affects zero rows.
            resultado.Append("where idRemision=@idRemision and consecutivo=0 ");
            return resultado;
        }

        public StringBuilder actualizarNumeroImpresion(bool cambiarTipo)
        {
            StringBuilder resultado = new StringBuilder();
            // Each call adds one to numeroImpresion and marks the row printed. With cambiarTipo,
            // the type is also replaced from @idTipo.
            resultado.Append(string.Format("update {0} set numeroImpresion=numeroImpresion+1,impreso=1,estatus=@estatus ", Tablas.REMISION));
            if (cambiarTipo)
            {
                resultado.Append(",tipo=@idTipo ");
            }
            // Two statements are separated by ';', so the connection must accept multi-statement
            // batches. The flow update touches only trips whose estatus equals @estatusGuardado,
            // so a reprint leaves trips that have already advanced unchanged.
            resultado.Append("where idRemision=@idRemision; ");
            resultado.Append(string.Format("update {0} set estatus=@estatusFlujo,fechaEstatus=now(),fechaImpreso=now(),usuarioImpresion=@usuario,maquinaImpresion=@maquina,impresora=@impresora ", Tablas.FLUJO_REMISION));
            resultado.Append("where idRemision=@idRemision and estatus=@estatusGuardado ");
            return resultado;
        }

        public StringBuilder remisionImpresa()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("select impreso from {0} where idRemision=@idRemision ", Tablas.REMISION));
            return resultado;
        }

        public StringBuilder cancelarRehabilitarRemision(bool rehabilitar)
        {
            StringBuilder resultado = new StringBuilder();
            // Each branch checks the current status: rehabilitation applies only to a cancelled
            // row and clears the cancellation data, while cancellation applies only to a row that
            // is not yet cancelled. A repeated call therefore affects zero rows.
            if (rehabilitar)
            {
                resultado.Append(string.Format("update {0} set estatus=@estatus,motivoCancelacion='',usuarioCancelacion=null,fechaCancelacion=null ", Tablas.REMISION));
                resultado.Append("where idRemision=@idRemision and estatus=@estatusCancelado ");
            }
            else
            {
                resultado.Append(string.Format("update {0} set estatus=@estatusCancelado,motivoCancelacion=@motivoCancelacion,usuarioCancelacion=@usuarioCancelacion,fechaCancelacion=now() ", Tablas.REMISION));
                resultado.Append("where idRemision=@idRemision and estatus<>@estatusCancelado ");
            }
            return resultado;
        }

        public StringBuilder pagarRemision()
        {
            StringBuilder resultado = new StringBuilder();
            // fechaPago is taken from the server clock with now() instead of a parameter; pagado,
            // the paying user and branch, and estatus come from the caller.
            resultado.Append(string.Format("update {0} set pagado=@pagado,usuarioPago=@usuarioPago,sucursalPago=@sucursalPago,fechaPago=now(),estatus=@estatus ", Tablas.REMISION));
            resultado.Append("where idRemision=@idRemision ");
            return resultado;
        }

        public StringBuilder cambiarDatos(bool cambiarEnvioExpress, bool envioDomingo)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("update {0} set ", Tablas.REMISION));
            // The optional assignments are written first, each ending in a comma, and the fixed
            // list that always follows completes the SET clause, so any combination of the two
            // flags produces valid syntax.
            if (cambiarEnvioExpress)
            {
                resultado.Append("envioExpress=@envioExpress, ");
            }
            if (envioDomingo)
            {
                resultado.Append("fleteDomingo=@fleteDomingo,envioDomingo=@envioDomingo, ");
            }
            resultado.Append("tipo=@idTipo,idCliente=@idCliente,idDomicilio=@idDomicilio,fechaEntrega=@fechaEntrega,recibe=@recibe,descuento=@descuento,monto=@monto,iva=@iva, ");
            resultado.Append("parametro=@parametro,envio=@envio,total=@total,atiende=@atiende,comentarios=@comentarios ");
            resultado.Append("where idRemision=@idRemision ");
            return resultado;
        }

        public StringBuilder comentariosRemision(AccionesEntidad accion)
        {
            StringBuilder resultado = new StringBuilder();
            // Add and List have their own branches; every other AccionesEntidad value falls to the
            // default branch and deletes a single comment by @idComentarioRemision.
            switch (accion)
            {
                case AccionesEntidad.Add:
                    resultado.Append(string.Format("insert into {0} (consecutivo,idRemision,comentarios,usuarioCreacion,fechaCreacion,elemento,esCodigoQR,tieneEnvio) ", Tablas.COMENTARIO_REMISION));
                    resultado.Append("values (@consecutivo,@idRemision,@comentarios,@usuarioCreacion,now(),@elemento,@esCodigoQR,@tieneEnvio) ");
                    break;
                case AccionesEntidad.List:
                    resultado.Append("select idComentarioRemision,consecutivo,idRemision,comentarios,usuarioCreacion,fechaCreacion,elemento,esCodigoQR,tieneEnvio ");
                    resultado.Append(string.Format("from {0} where idRemision=@idRemision and elemento=@elemento order by idComentarioRemision ", Tablas.COMENTARIO_REMISION));
                    break;
                default:
                    resultado.Append(string.Format("delete from {0} where idComentarioRemision=@idComentarioRemision ", Tablas.COMENTARIO_REMISION));
                    break;
            }
            return resultado;
        }

        public StringBuilder estatusRemision(bool informacionPago)
        {
            StringBuilder resultado = new StringBuilder();
            // With informacionPago the query adds pagado and sucursalPago, cast to text, so a null
            // branch comes back as ''. The row must match both remision and branch.
            resultado.Append(informacionPago ? "select estatus,pagado,ifnull(cast(sucursalPago as char),'') as sucursalPago " : "select estatus ");
            resultado.Append(string.Format("from {0} ", Tablas.REMISION));
            resultado.Append("where idRemision=@idRemision and idSucursal=@idSucursal ");
            return resultado;
        }

        public StringBuilder actualizarFlujoRemision(FlujoPedido estatus)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("update {0} set estatus=@estatus,fechaEstatus=now() ", Tablas.FLUJO_REMISION));
            // Every status updates estatus and fechaEstatus; the listed statuses also stamp their
            // own time, user and extra columns, while any other FlujoPedido value adds nothing
            // beyond the first two.
            switch (estatus)
            {
                case FlujoPedido.PROCESO:
                    resultado.Append(",fechaProceso=now(),usuarioProceso=@usuario ");
                    break;
                case FlujoPedido.CARGANDO:
                    resultado.Append(",fechaCargando=now(),usuarioCargando=@usuario,chofer=@chofer,checador=@checador,idCamion=@idCamion,costoViaje=@costoViaje ");
                    break;
                case FlujoPedido.EN_RUTA:
                    resultado.Append(",fechaRuta=now(),usuarioRuta=@usuario,observacionSalida=@observacionSalida,kmInicial=@kmInicial ");
                    break;
                case FlujoPedido.ENTREGADO:
                    resultado.Append(",fechaEntregado=now(),usuarioEntregado=@usuario,observacionEntrega=@observacionEntrega,kmFinal=@kmFinal,llegadaCliente=@llegadaCliente,salidaCliente=@salidaCliente ");
                    break;
                case FlujoPedido.CANCELADO:
                    resultado.Append(",fechaCancelado=now(),usuarioCancelado=@usuario,motivoCancelacion=@motivoCancelacion ");
                    break;
                case FlujoPedido.CLIENTE:
                    resultado.Append(",fechaClienteLleva=now(),usuarioClienteLleva=@usuario,maquinaClienteLleva=@maquina ");
                    break;
                case FlujoPedido.FRENTE:
                    resultado.Append(",fechaFrente=now(),usuarioFrente=@usuario,maquinaFrente=@maquina,idSucursalFrente=@idSucursalFrente ");
                    break;
                case FlujoPedido.NO_ENTREGADO:
                    resultado.Append(",fechaNoEntregado=now(),usuarioNoEntregado=@usuario,observacionNoEntregado=@observacionNoEntregado ");
                    break;
            }
            // An @numeroViaje of 0 makes the first condition true, so every trip of the remision
            // is updated; any other value updates only that trip.
            resultado.Append("where idRemision=@idRemision and (@numeroViaje=0 or numeroViaje=@numeroViaje) ");
            return resultado;
        }

        public StringBuilder obtenerFlujoRemision(bool porSucursal)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select A.idRemision,A.numeroViaje,A.estatus,A.fechaEstatus,A.fechaGuardado,A.fechaImpreso,A.usuarioImpresion,A.maquinaImpresion,A.impresora,A.fechaProceso,A.usuarioProceso, ");
            resultado.Append("A.fechaCargando,A.usuarioCargando,A.fechaRuta,A.usuarioRuta,A.observacionSalida,A.fechaEntregado,A.usuarioEntregado,A.observacionEntrega, ");
            resultado.Append("A.fechaCancelado,A.usuarioCancelado,A.motivoCancelacion,A.usuarioClienteLleva,A.fechaClienteLleva,A.maquinaClienteLleva,A.usuarioFrente,A.fechaFrente,A.maquinaFrente, ");
            resultado.Append("A.idSucursalFrente,A.fechaNoEntregado,A.usuarioNoEntregado,A.observacionNoEntregado,A.costoViaje,A.viajeCompleto,A.tipoViaje,A.esFaltante, ");
            resultado.Append("A.abonoOriginal,A.faltanteOriginal,A.montoOriginal,A.pagado,A.usuarioAsignado,A.kmInicial,A.kmFinal,A.llegadaCliente,A.salidaCliente,A.areaAsignada, ");
            resultado.Append("A.chofer as idEmpleado,A.checador as idEmpleado,A.idCamion ");
            resultado.Append(string.Format("from {0} A ", Tablas.FLUJO_REMISION));
            // With porSucursal the inner join returns no rows unless the remision belongs to
            // @idSucursal; otherwise @idSucursal is not needed.
            if (porSucursal)
            {
                resultado.Append(string.Format("inner join {0} B on (A.idRemision=B.idRemision and B.idSucursal=@idSucursal) ", Tablas.REMISION));
            }
            resultado.Append("where A.idRemision=@idRemision and (@numeroViaje=0 or A.numeroViaje=@numeroViaje) ");
            resultado.Append("order by A.numeroViaje ");
            return resultado;
        }

        public StringBuilder registrarFlujo()
        {
            StringBuilder resultado = new StringBuilder();
            // Always creates trip 1. With insert ignore, MySQL skips a row that collides with an
            // existing unique key instead of raising an error.
            resultado.Append(string.Format("insert ignore into {0} (idRemision,numeroViaje,estatus,fechaEstatus,fechaGuardado,tipoViaje,montoOriginal) ", Tablas.FLUJO_REMISION));
            resultado.Append("values (@idRemision,1,@estatus,now(),now(),@tipoViaje,@montoOriginal) ");
            return resultado;
        }

        public StringBuilder replicarFlujo()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("insert into {0} (idRemision,numeroViaje,estatus,fechaEstatus,fechaGuardado,idSucursalFrente,tipoViaje,esFaltante,montoOriginal) ", Tablas.FLUJO_REMISION));
            // Copies the frente branch, tipoViaje and montoOriginal from trip 1 into trip
            // @numeroViaje; if trip 1 does not exist, nothing is inserted.
            resultado.Append("select idRemision,@numeroViaje,@estatus,now(),now(),idSucursalFrente,tipoViaje,@esFaltante,montoOriginal ");
            resultado.Append(string.Format("from {0} where idRemision=@idRemision and numeroViaje=1 ", Tablas.FLUJO_REMISION));
            return resultado;
        }

        public StringBuilder estatusFlujo(bool numeroViajes)
        {
            StringBuilder resultado = new StringBuilder();
            // With numeroViajes the query returns the highest trip number, or 0 when the remision
            // has no flow rows; otherwise it returns the estatus of the highest trip.
            resultado.Append(numeroViajes ? "select ifnull(max(numeroViaje),0) " : "select estatus ");
            resultado.Append(string.Format("from {0} where idRemision=@idRemision ", Tablas.FLUJO_REMISION));
            if (!numeroViajes)
            {
                resultado.Append("order by numeroViaje desc limit 1 ");
            }
            return resultado;
        }

        public StringBuilder regresarFlujo()
        {
            StringBuilder resultado = new StringBuilder();
            // Sets the status of exactly one trip and refreshes fechaEstatus; unlike
            // actualizarFlujoRemision, a numeroViaje of 0 matches no row here.
            resultado.Append(string.Format("update {0} set estatus=@estatus,fechaEstatus=now() where idRemision=@idRemision and numeroViaje=@numeroViaje ", Tablas.FLUJO_REMISION));
            return resultado;
        }

        public StringBuilder productosViaje(AccionesEntidad accion, bool todosLosViajes)
        {
            StringBuilder resultado = new StringBuilder();
            switch (accion)
            {
                case AccionesEntidad.Add:
                    resultado.Append(string.Format("insert into {0} (idRemisionEnvio,tipoElemento,numeroViaje,idProductoRemision,idProducto,cantidad,cantidadEnviar,precio,importe,iva,subtotal,descuento,total,idSucursal,precioCompra,idProductoPromocion) ", Tablas.PRODUCTO_ENVIO));
                    resultado.Append("values (@idElemento,@tipoElemento,@numeroViaje,@idProductoRemision,@idProducto,@cantidad,@cantidadEnviar,@precio,@importe,@iva,@subtotal,@descuento,@total,@idSucursal,@precioCompra,@idProductoPromocion) ");
                    return resultado;
                case AccionesEntidad.List:
                    resultado.Append("select A.idProductoEnvio,A.idRemisionEnvio,A.numeroViaje,A.idProductoRemision,A.idProducto,A.cantidad,A.cantidadEnviar,A.precio,A.importe,A.iva,A.subtotal,A.descuento,A.total, ");
                    resultado.Append("A.idSucursal,A.precioCompra,A.idProductoPromocion,B.descripcion,B.codigoInterno,B.productoReferencia,B.cantidadVenta,B.peso ");
                    resultado.Append(string.Format("from {0} A inner join {1} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO_ENVIO, Tablas.PRODUCTO));
                    resultado.Append("where A.idRemisionEnvio=@idElemento and A.tipoElemento=@tipoElemento and A.numeroViaje=@numeroViaje order by A.idProductoEnvio ");
                    return resultado;
                default:
                    resultado.Append(string.Format("delete from {0} where idRemisionEnvio=@idElemento and tipoElemento=@tipoElemento ", Tablas.PRODUCTO_ENVIO));
                    if (!todosLosViajes)
                    {
                        resultado.Append("and numeroViaje=@numeroViaje ");
                    }
                    return resultado;
            }
        }

        public StringBuilder productosEnvioTotales()
        {
            StringBuilder resultado = new StringBuilder();
            // Sums the quantity sent across trips 1 through @numeroViaje for each product, while
            // cantidad takes the largest value recorded: trips sending 4 and 6 of a line with
            // cantidad 10 give cantidadEnviar 10 and cantidad 10.
            resultado.Append("select A.idProducto,B.codigoInterno,B.descripcion,sum(A.cantidadEnviar) as cantidadEnviar,max(A.cantidad) as cantidad ");
            resultado.Append(string.Format("from {0} A inner join {1} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO_ENVIO, Tablas.PRODUCTO));
            resultado.Append("where A.idRemisionEnvio=@idElemento and A.tipoElemento=@tipoElemento and A.numeroViaje<=@numeroViaje ");
            resultado.Append("group by A.idProducto,B.codigoInterno,B.descripcion order by A.idProducto ");
            return resultado;
        }

        /// <summary>
        /// Sentencia sobre el viaje (o todos los viajes) de la remisión o del traspaso en su tabla de flujo.
        /// </summary>
        private static StringBuilder viaje(TipoElemento tipoElemento, string sentencia, bool todosLosViajes = false)
        {
            StringBuilder resultado = new StringBuilder();
            bool esTraspaso = tipoElemento == TipoElemento.TRASPASO;
            // The statement text is passed through string.Format, so its only placeholder must be
            // {0} for the table name, and it must contain no other braces. A TRASPASO uses the
            // transfer flow table and idTraspaso, while any other type uses the remision flow
            // table.
            resultado.Append(string.Format(sentencia, esTraspaso ? Tablas.FLUJO_TRASPASO : Tablas.FLUJO_REMISION));
            resultado.Append(esTraspaso ? "where idTraspaso=@idElemento " : "where idRemision=@idElemento ");
            if (!todosLosViajes)
            {
                resultado.Append("and numeroViaje=@numeroViaje ");
            }
            return resultado;
        }

        public StringBuilder montosViaje(TipoElemento tipoElemento)
        {
            return viaje(tipoElemento, "update {0} set montoOriginal=@montoDivision,abonoOriginal=@abono,faltanteOriginal=@restante ");
        }

        public StringBuilder pagarViaje(TipoElemento tipoElemento)
        {
            return viaje(tipoElemento, "update {0} set pagado=@pagado ");
        }

        /// <summary>
        /// Marks one trip's viajeCompleto as '0' and refreshes fechaEstatus.
        /// </summary>
        public StringBuilder viajeIncompleto(TipoElemento tipoElemento)
        {
            return viaje(tipoElemento, "update {0} set viajeCompleto='0',fechaEstatus=now() ");
        }

        public StringBuilder eliminarViajes(TipoElemento tipoElemento, bool todosLosViajes)
        {
            return viaje(tipoElemento, "delete from {0} ", todosLosViajes);
        }

        public StringBuilder asignacionViaje(TipoElemento tipoElemento, bool asignar)
        {
            // With asignar the trip's usuarioAsignado is set from @usuario; otherwise it is read
            // back, with null returned as an empty string.
            return viaje(tipoElemento, asignar ? "update {0} set usuarioAsignado=@usuario " : "select ifnull(usuarioAsignado,'') from {0} ");
        }

        public StringBuilder asignacionesUsuario()
        {
            StringBuilder resultado = new StringBuilder();
            // Labels each trip as branch abbreviation, consecutivo left-padded to five zeros, then
            // trip number; abbreviation 'AB', consecutivo 42 and trip 2 give 'AB-00042-2'. The
            // left joins keep trips with no driver, whose name is trimmed to ''.
            resultado.Append("select concat(C.abreviatura,'-',LPAD(B.consecutivo,5,'0'),'-',A.numeroViaje) as consecutivo,A.estatus, ");
            resultado.Append("trim(concat(ifnull(E.nombre,''),' ',ifnull(E.apellidoPaterno,''))) as chofer,ifnull(A.fechaEstatus,A.fechaGuardado) as fecha ");
            resultado.Append(string.Format("from {0} A inner join {1} B on (A.idRemision=B.idRemision) ", Tablas.FLUJO_REMISION, Tablas.REMISION));
            resultado.Append(string.Format("inner join {0} C on (B.idSucursal=C.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append(string.Format("left join {0} D on (A.chofer=D.idEmpleado) left join {1} E on (D.idPersona=E.idPersona) ", Tablas.EMPLEADO, Tablas.PERSONA));
            resultado.Append("where A.usuarioAsignado=@usuario and A.estatus not in (@entregado,@cancelado) ");
            // The transfer half uses the prefix 'T-' and its own flow table, so @usuario,
            // @entregado and @cancelado are bound once and used by both halves.
            resultado.Append("union all ");
            resultado.Append("select concat('T-',LPAD(B.consecutivo,5,'0'),'-',A.numeroViaje) as consecutivo,A.estatus, ");
            resultado.Append("trim(concat(ifnull(E.nombre,''),' ',ifnull(E.apellidoPaterno,''))) as chofer,A.fechaEstatus as fecha ");
            resultado.Append(string.Format("from {0} A inner join {1} B on (A.idTraspaso=B.idTraspaso) ", Tablas.FLUJO_TRASPASO, Tablas.TRASPASO));
            resultado.Append(string.Format("left join {0} D on (A.chofer=D.idEmpleado) left join {1} E on (D.idPersona=E.idPersona) ", Tablas.EMPLEADO, Tablas.PERSONA));
            resultado.Append("where A.usuarioAsignado=@usuario and A.estatus not in (@entregado,@cancelado) ");
            // The order by applies to the whole union. Remision trips fall back to fechaGuardado
            // when fechaEstatus is null, while transfer trips use fechaEstatus alone.
            resultado.Append("order by fecha ");
            return resultado;
        }

        public StringBuilder presupuestosRemisiones()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select A.idRemision,A.numeroCotizacion,A.consecutivo,A.fechaCreacion,A.total,A.atiende,A.estatus, ");
            resultado.Append("trim(concat(C.nombre,' ',ifnull(C.apellidoPaterno,''),' ',ifnull(C.apellidoMaterno,''))) as cliente ");
            resultado.Append(string.Format("from {0} A inner join {1} B on (A.idCliente=B.idCliente) ", Tablas.REMISION, Tablas.CLIENTE));
            resultado.Append(string.Format("inner join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            // Only rows with a quotation number are listed. The date filter compares yyyy-mm-dd
            // text inclusively at both ends, so @fechaInicio and @fechaFin must be given in that
            // same text form.
            resultado.Append("where A.idSucursal=@idSucursal and A.numeroCotizacion>0 ");
            resultado.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            resultado.Append("order by A.numeroCotizacion ");
            return resultado;
        }

        public StringBuilder cotizacionesVigentes()
        {
            StringBuilder resultado = new StringBuilder();
            // dias counts the whole calendar days since creation. Rows still at consecutivo 0 that
            // are not cancelled are the quotations not yet turned into remisiones.
            resultado.Append("select numeroCotizacion,fechaCreacion,atiende,DATEDIFF(now(),fechaCreacion) as dias ");
            resultado.Append(string.Format("from {0} ", Tablas.REMISION));
            resultado.Append("where idCliente=@idCliente and idSucursal=@idSucursal and consecutivo=0 and estatus<>@cancelado ");
            resultado.Append("order by fechaCreacion desc ");
            return resultado;
        }

        public StringBuilder conceptosFacturarRemision()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select B.claveProdServ,B.codigoInterno as noIdentificacion,A.cantidad,B.claveUnidad, ");
            // Uses the same blank-description fallback as buscarProductosRemision and exposes the
            // price as valorUnitario and the internal code as noIdentificacion.
            resultado.Append("(case length(trim(ifnull(A.descripcion,''))) when 0 then B.descripcion else A.descripcion end) as descripcion, ");
            resultado.Append("A.precio as valorUnitario,A.importe,A.descuento ");
            resultado.Append(string.Format("from {0} A inner join {1} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO_REMISION, Tablas.PRODUCTO));
            resultado.Append("where A.idRemision=@idRemision order by A.idProductoRemision ");
            return resultado;
        }
    }
}
