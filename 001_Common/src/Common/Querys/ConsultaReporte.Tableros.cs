/*
 * Builds the SQL text for sales, transfer, damaged-material, voucher, promotion, incident, balance
 * and credit reports, and for the delivery-board queries, returning each as a StringBuilder for
 * the caller to run. Nothing is executed here. Table names come from the Tablas constants. Most
 * queries expect the caller to bind @fechaInicio and @fechaFin, which are compared against dates
 * reduced to '%Y-%m-%d' text, so whole days are included at both ends. Some methods change their
 * WHERE clause based on their arguments. reportePedidosTablero also reads
 * UsuarioLoginCache.parametrosActivos while it builds its text. The three board queries share one
 * set of column aliases.
 */
using Common.Cache;
using Common.Objetos;
using Common.ValueObjects;
using System.Text;

namespace Common.Querys {
    public partial class ConsultaReporte {
        /// <summary>
        /// Reporte usado para presentar los traspasos por chofer
        /// </summary>
        public StringBuilder reporteTraspasoChofer() {

            // Besides the date range, the caller must bind @idSucursal, which is matched against
            // the origin branch.
            StringBuilder query = new StringBuilder();

            query.Append("select concat('T-',LPAD(A.consecutivo, 6, '0')) as pedido, ");
            query.Append("DATE_FORMAT(A.fechaCreacion, '%d/%m/%Y') as fechaPedido, ");
            // The driver code '00000' is printed as CLIENTE instead of a person's name. Employee
            // and person are left joins, so a transfer whose driver has no employee row still
            // appears.
            query.Append("upper(case when A.chofer='00000' then 'CLIENTE' else concat(D.nombre,' ', D.apellidoPaterno, ' ', D.apellidoMaterno) end) as chofer, ");
            query.Append("DATE_FORMAT(A.fechaEntrega, '%d/%m/%Y') as fechaEntrega, ");
            query.Append("'Salida de traspaso' as observacionSalida, ");
            query.Append("'Traspaso entregado' as observacionEntrega, ");
            query.Append("F.codigoInterno as camion, ");
            query.Append("E.descripcion as SucursalOrigen, ");
            query.Append("'Traspaso' as tipo  ");
            // The branch and truck joins are inner joins, so a transfer whose origin branch or
            // truck has no matching row is left out.
            query.Append(string.Format("from {0} A ", Tablas.TRASPASO));
            query.Append(string.Format("left	join {0} C on (A.chofer=C.idEmpleado) ", Tablas.EMPLEADO));
            query.Append(string.Format("left	join {0} D on (C.idPersona=D.idPersona) ", Tablas.PERSONA));
            query.Append(string.Format("inner	join {0} E on (A.idSucursalOrigen=E.idSucursal) ", Tablas.SUCURSAL));
            query.Append(string.Format("inner	join {0} F on (A.idCamion=F.idCamion) ", Tablas.CAMION));
            // Rows with estatus 1 are excluded. The date range filters on the delivery date, not
            // the creation date.
            query.Append("where A.estatus not in (1) ");
            query.Append("and A.idSucursalOrigen=@idSucursal ");
            query.Append("and DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            // Sorts by the computed chofer alias, which groups each driver's transfers together.
            query.Append("order by chofer; ");

            return query;
        }

        /// <summary>
        /// Consulta para el reporte de ventas atipicas
        /// </summary>
        public StringBuilder reporteVentaAtipica(Elemento elementoAtipico) {

            StringBuilder query = new StringBuilder();

            query.Append("select A.idVentaAtipica, ");
            query.Append("A.consecutivo, ");
            query.Append("A.consecutivoElemento, ");
            query.Append("DATE_FORMAT(A.fechaElemento,'%d/%m/%Y %H:%i:%s') as fechaElemento, ");
            query.Append("A.comentarios, ");
            query.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
            query.Append("A.usuarioCreacion, ");
            // Only elemento 0 becomes TICKET; any other value is labelled REMISIÓN.
            query.Append("(case elemento when 0 then 'TICKET' else 'REMISIÓN' end) as tipo ");
            query.Append(string.Format("from {0} A ", Tablas.VENTA_ATIPICA));
            query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            // Elemento values other than TICKET and REMISION add no filter, so both kinds are
            // returned.
            if (elementoAtipico == Elemento.TICKET) {
                query.Append("and A.elemento=0 ");
            } else if (elementoAtipico == Elemento.REMISION) {
                query.Append("and A.elemento=1 ");
            }

            // Orders by the first column, idVentaAtipica, with the highest id first.
            query.Append("ORDER by 1 desc");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de traspasos
        /// </summary>
        public StringBuilder reporteTraspasos() {

            StringBuilder query = new StringBuilder();

            query.Append("select A.idTraspaso,A.consecutivo,A.numeroOrden,B.descripcion as origen,C.descripcion as destino,A.monto, ");
            query.Append("A.total,A.usuarioCreacion,A.fechaCreacion,A.usuarioCancelacion, ");
            // The cancellation date is shown only when a cancelling user is recorded; otherwise it
            // is null.
            query.Append("(case when A.usuarioCancelacion is null then null else A.fechaCancelacion end) as fechaCancelacion, ");
            query.Append("A.motivoCancelacion, ");
            // The status label comes from the transfer's flow row, not from the transfer itself.
            // Codes not listed here give null.
            query.Append("(case D.estatus when 0 then 'GUARDADO' when 1 then 'IMPRESO' when 2 then 'PROCESO' when 3 then 'CARGANDO' when 4 then 'EN_RUTA' when 5 then 'ENTREGADO' when 6 then 'CANCELADO' when 14 then 'NO_ENTREGADO' end) as estatus ");
            query.Append(string.Format("from {0} A ", Tablas.TRASPASO));
            query.Append(string.Format("inner join {0} B on (A.idSucursalOrigen=B.idSucursal) ", Tablas.SUCURSAL));
            query.Append(string.Format("inner join {0} C on (A.idSucursalDestino=C.idSucursal) ", Tablas.SUCURSAL));
            // The flow join is inner, so a transfer without a flow row is dropped. A transfer with
            // several flow rows appears once per row.
            query.Append(string.Format("inner 	join flujotraspaso D on (A.idTraspaso=D.idTraspaso) ", Tablas.FLUJO_TRASPASO));
            query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            query.Append("ORDER by 1 desc");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de material dañado
        /// </summary>
        public StringBuilder reporteMaterialDaniado(bool verProductos) {

            StringBuilder query = new StringBuilder();

            // When true, lists the individual inventory adjustments with their product costs. When
            // false, lists the damaged-material records themselves.
            if (verProductos) {
                query.Append("select 	DATE_FORMAT(A.fecha,'%d/%m/%Y') as fecha, B.codigoInterno as codigo, B.descripcion as producto, A.cantidad as cantidad, ");
                // costoTotal is the quantity times the sale price, rounded to two decimals. For
                // example, 3 units at 10.50 give 31.50.
                query.Append("B.precioVenta as costo, round((A.cantidad*B.precioVenta),2) as costoTotal, A.descripcion as motivoDeLaMerma, ");
                // If no driver's person is linked, the reporting and authorising columns fall back
                // to the adjusting user's username. Comments fall back to the adjustment
                // description.
                query.Append("ifnull(E.nombre,F.username) as reporta, ifnull(E.usuarioCreacion,F.username) as autoriza, ifnull(C.comentarios,A.descripcion) as comentariosObservaciones ");
                query.Append(string.Format("from {0} A ", Tablas.AJUSTES_ALMACEN));
                query.Append(string.Format("inner join {0} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO));
                query.Append(string.Format("inner join {0} F on (A.idUsuario=F.idUsuario) ", Tablas.USUARIO));
                // Only adjustments with movement 20 are linked to a damaged-material record. For
                // movement 9 the C, D and E columns stay null, which triggers the ifnull fallbacks
                // above.
                query.Append(string.Format("left join {0} C on (A.idCatalogoMovimiento = 20 and A.idOrigen=C.idMaterialDaniado) ", Tablas.MATERIAL_DANIADO));
                query.Append(string.Format("left join {0} D on (C.idChofer=D.idEmpleado) ", Tablas.EMPLEADO));
                query.Append(string.Format("left join {0} E on (D.idPersona=E.idPersona) ", Tablas.PERSONA));
                // Only adjustments from movement catalogue 9 or 20 are listed.
                query.Append("where A.idCatalogoMovimiento in (9,20) ");
                query.Append("and DATE_FORMAT(A.fecha,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                query.Append("order by 1 desc ");
            } else {
                query.Append("select consecutivo,consecutivoOrigen, ");
                query.Append("cliente,comentarios,DATE_FORMAT(fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
                // Origin 0 is REMISION; any other value is FRENTE.
                query.Append("(case origen when 0 then 'REMISION' else 'FRENTE' END) as origen, ");
                // Any status other than 0 or 1 is labelled CANCELADO.
                query.Append("(case estatus when 0 then 'GENERADO' when 1 then 'ATENDIDO' else 'CANCELADO' END) as estatus ");
                query.Append(string.Format("from {0} A ", Tablas.MATERIAL_DANIADO));
                query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                query.Append("ORDER by 1 desc");
            }

            return query;
        }

        /// <summary>
        /// Consulta del reporte de pedidos en tablero
        /// </summary>
        public StringBuilder reportePedidosTablero() {

            StringBuilder query = new StringBuilder();

            // distinct only merges fully identical rows. A remission with several flow rows, one
            // per trip, can still appear once per trip when the status or trip number differs.
            query.Append("select distinct A.idRemision,A.consecutivo, ");
            // flujoPedido is 0 when the remission has no flow row yet.
            query.Append("A.estatus as estatusRemision,ifnull(G.estatus,0) as flujoPedido, ");
            query.Append("concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
            // MySQL CONCAT yields null if any part is null, so a missing street, colony,
            // municipality, cross-streets or reference nulls the whole address.
            query.Append("concat(D.calle,', ', D.numero, ', ', E.descripcion, ', ', F.descripcion, ', ', E.codigoPostal,', ', D.entrecalles, ', REF: ', D.referencias) as direccion, ");
            query.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
            query.Append("DATE_FORMAT(A.fechaEntrega,'%d/%m/%Y') as fechaEntrega, ");
            query.Append("A.usuarioCreacion as usuario, ");
            // Prefix by type: 1 gives R-, 2 gives C-, 4 gives L-. Any other type, including 3,
            // gives N-.
            query.Append("(case A.tipo when 1 then 'R-' when 2 then 'C-' when 4 then 'L-' else 'N-' end) as tipo, ");
            // Without a flow row the order counts as trip 1.
            query.Append("ifnull(G.numeroViaje,1) as numeroViaje ");
            query.Append(string.Format("from {0} A ", Tablas.REMISION));
            query.Append(string.Format("left	join {0} B on (A.idCliente=B.idCliente) ", Tablas.CLIENTE));
            query.Append(string.Format("left	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            query.Append(string.Format("left	join {0} D on (A.idDomicilio=D.idDomicilio) ", Tablas.DOMICILIO));
            query.Append(string.Format("left	join {0} E on (D.idColonia=E.idColonia) ", Tablas.COLONIA));
            query.Append(string.Format("left	join {0} F on (F.idMunicipio=E.idMunicipio) ", Tablas.MUNICIPIO));
            query.Append(string.Format("left	join {0} G on (A.idRemision=G.idRemision) ", Tablas.FLUJO_REMISION));
            // A row qualifies in any of three ways. It was created in the range and its flow
            // status is not 7, 8 or 14. Or it was delivered in the range. Or its flow status is
            // outside 5, 6, 7, 8, 9 and 14, whatever its dates. For example, an order created
            // before the range with status 2 still appears through the third test. One created in
            // the range with status 7 appears only if it was delivered in the range.
            query.Append("where ((DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin and ifnull(G.estatus,0) not in (7,8,14)) or (DATE_FORMAT(G.fechaEntregado,'%Y-%m-%d') between @fechaInicio and @fechaFin) or ifnull(G.estatus,0) not in (5,6,7,8,9,14)) ");
            // Remissions with a consecutive of 0 or less are never shown.
            query.Append("and A.consecutivo > 0 ");

            // Depends on session state in UsuarioLoginCache at the moment the query is built.
            // Unless CREDITOS_EN_TABLERO_PEDIDOS is active, type 2 remissions, labelled Crédito
            // elsewhere in this class, are filtered out.
            if (!UsuarioLoginCache.parametrosActivos.Contains(Parametros.CREDITOS_EN_TABLERO_PEDIDOS)) { //Si esta activo el paramerro los creditos se muestran en el tablero de pedido
                query.Append("and A.tipo not in (2) ");
            }

            // Orders by creation day, then delivery date, then flow status, with a missing flow
            // counting as 0.
            query.Append("order by DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d'),A.fechaEntrega, ifnull(G.estatus,0)");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de pedidos de andamios en tablero
        /// </summary>
        public StringBuilder reporteAndamiosTablero() {

            StringBuilder query = new StringBuilder();

            // Returns the same column aliases as the remission board: the rental id stands in the
            // first column and estatusRemision holds the rental status.
            query.Append("select distinct A.idRenta,A.consecutivo, ");
            query.Append("A.estatus as estatusRemision,ifnull(G.estatus,0) as flujoPedido, ");
            query.Append("concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
            query.Append("concat(D.calle,', ', D.numero, ', ', E.descripcion, ', ', F.descripcion, ', ', E.codigoPostal,', ', D.entrecalles, ', REF: ', D.referencias) as direccion, ");
            query.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
            // The rental start date is exposed as fechaEntrega so it lines up with the other board
            // queries.
            query.Append("DATE_FORMAT(A.fechaInicio,'%d/%m/%Y') as fechaEntrega, ");
            query.Append("A.usuarioCreacion as usuario, ");
            query.Append("'A-' as tipo, ");
            query.Append("ifnull(G.numeroViaje,1) as numeroViaje ");
            query.Append(string.Format("from {0} A ", Tablas.RENTA));
            query.Append(string.Format("left	join {0} B on (A.idCliente=B.idCliente) ", Tablas.CLIENTE));
            query.Append(string.Format("left	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            query.Append(string.Format("left	join {0} D on (A.idDomicilio=D.idDomicilio) ", Tablas.DOMICILIO));
            query.Append(string.Format("left	join {0} E on (D.idColonia=E.idColonia) ", Tablas.COLONIA));
            query.Append(string.Format("left	join {0} F on (F.idMunicipio=E.idMunicipio) ", Tablas.MUNICIPIO));
            // Rental flow rows are read from the remission flow table by matching idRenta against
            // idRemision.
            query.Append(string.Format("left	join {0} G on (A.idRenta=G.idRemision) ", Tablas.FLUJO_REMISION));
            // Uses the same three-way inclusion rule as the remission board. There is no
            // credit-parameter filter here.
            query.Append("where ((DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin and ifnull(G.estatus,0) not in (7,8,14)) or (DATE_FORMAT(G.fechaEntregado,'%Y-%m-%d') between @fechaInicio and @fechaFin) or ifnull(G.estatus,0) not in (5,6,7,8,9,14)) ");
            query.Append("and A.consecutivo > 0 ");
            query.Append("order by DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d'),A.fechaInicio, ifnull(G.estatus,0)");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de traspasos en tablero
        /// </summary>
        public StringBuilder reporteTraspasosTablero() {

            StringBuilder query = new StringBuilder();

            // The transfer id is aliased idRemision to match the column set of the other board
            // queries.
            query.Append("select distinct A.idTraspaso as idRemision, A.consecutivo, ");
            query.Append("A.estatus as estatusRemision, ifnull(D.estatus,0) as flujoPedido, concat('TRASPASO ',B.descripcion) as cliente, ");
            // Runs of four spaces in the joined address and municipality are collapsed to one.
            query.Append("replace(concat(C.direccion,' ',C.municipio),'    ',' ') as direccion,DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, DATE_FORMAT(A.fechaEntrega,'%d/%m/%Y') as fechaEntrega, ");
            query.Append("A.usuarioCreacion as usuario, 'T-' as tipo, ifnull(D.numeroViaje,1) as numeroViaje ");
            query.Append(string.Format("from {0} A ", Tablas.TRASPASO));
            query.Append(string.Format("inner	join {0} B on (A.idSucursalDestino=B.idSucursal) ", Tablas.SUCURSAL));
            // Inner joins to the destination branch and its print data, so a destination lacking
            // either row drops the transfer.
            query.Append(string.Format("inner	join {0} C on (B.idSucursal=C.idSucursal) ", Tablas.IMPRESION_SUCURSAL));
            query.Append(string.Format("left	join {0} D on (A.idTraspaso=D.idTraspaso) ", Tablas.FLUJO_TRASPASO));
            query.Append("where ( ");
            // AND binds tighter than OR, so the first test is creation in range together with a
            // flow status other than 7 or 8. Unlike the remission board, status 14 is not excluded
            // here.
            query.Append("DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin and 	ifnull(D.estatus,0) not in (7,8) ");
            query.Append("or (DATE_FORMAT(D.fechaEntregado,'%Y-%m-%d') between @fechaInicio and @fechaFin)  ");
            // A transfer marked not delivered inside the range also qualifies.
            query.Append("or (DATE_FORMAT(D.fechaNoEntregado,'%Y-%m-%d') between @fechaInicio and @fechaFin)  ");
            // Transfers still in an open status appear regardless of their dates.
            query.Append("or ifnull(D.estatus,0) not in (5,6,7,8,9,14) ");
            query.Append(") ");
            query.Append("order 	by DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d'),A.fechaEntrega, ifnull(D.estatus,0)");

            return query;
        }

        /// <summary>
        /// Reporte de pedido de impresión
        /// </summary>
        public StringBuilder reporteImpresionVentaDiaria() {
            StringBuilder query = new StringBuilder();

            // The outer query re-groups the inner rows. When a group is marked paid and its summed
            // total is positive, the summed paid amount replaces the total. For example, total 500
            // with paid amount 480 shows 480. A total of 0, as for a frente row, stays 0.
            query.Append("select distinct fechaCreacion, consecutivo, case when sum(total) > 0 and esPagado = 1 then sum(montoPagado) else sum(total) end total, ");
            query.Append("case when sum(pagado) > 0 and esPagado = 1 then sum(montoPagado) else sum(pagado) end pagado, ");
            // porCobrar follows the same substitution, so a paid row with a positive pending
            // balance shows the paid amount in this column.
            query.Append("case when sum(porCobrar) > 0 and esPagado = 1 then sum(montoPagado) else sum(porCobrar) end porCobrar, ");
            query.Append("tipo, estatus, fechaEntrega, max(monto) monto, formaPago, sum(montoPagado)montoPagado, modoEnvio, usuarioReportar, fechaPago,esPagado,conse,fechaCancelacion from ( ");
            query.Append("select	A.fechaCreacion, ");
            // Builds the printed folio from the type prefix, the consecutive padded to six digits,
            // and the print number. For example, type 1, consecutive 42 and print 2 give
            // R-000042-2.
            query.Append("concat(case A.tipo when 1 then 'R-' when 2 then 'C-' when 4 then 'L-' else 'N-' end,lpad(A.consecutivo,6,'0'),'-',A.numeroImpresion) as consecutivo, ");
            // The total is 0 when the remission has a shipment (envío) row. Otherwise it takes the
            // first non-null of: payment amount minus change, the consolidated payment amount, and
            // the remission total. For example, a payment of 500 with 20 change gives 480.
            query.Append("sum((case when B.idEnvio is null then ifnull(ifnull(D.monto-D.cambio,G.monto),A.total) else 0 end)) as total, ");
            query.Append("ifnull(B.abono,0) as pagado, ");
            query.Append("ifnull(B.restante,0) as porCobrar, ");
            query.Append("(case A.tipo when 1 then 'Pedido' when 2 then 'Crédito' when 3 then 'Sin Envío' else 'Cliente Lleva' end) as tipo, ");
            // Status 1 without a shipment is Cancelado. Any other status with a shipment is
            // Frente- plus the destination branch. Status 1 with a shipment is Cancelado/Frente.
            // Every other case is empty.
            query.Append("        (case when A.estatus = 1 and B.idEnvio is null then 'Cancelado' when A.estatus not in (1) and B.idEnvio is not null then concat('Frente-',C.descripcion) when A.estatus in (1) and B.idEnvio is not null then 'Cancelado/Frente' else '' end) as estatus, ");
            query.Append("A.fechaEntrega, ");
            query.Append("A.monto, ");
            query.Append("(case when G.idPagoConsolidado is not null then 'Pago Consolidado' else ifnull(E.descripcion,'No Pagado') end) as formaPago, ");
            // Sums each payment net of change, falling back to the remission total when no payment
            // matched.
            query.Append("sum(ifnull(D.monto-D.cambio,A.total)) as montoPagado, ");
            query.Append("ifnull(B.modoEnvio,0) as modoEnvio, ");
            query.Append("ifnull(D.usuarioReportar,ifnull(G.usuarioReportar,'N/A')) as usuarioReportar, ");
            query.Append("A.fechaPago, ");
            // A remission counts as paid when a consolidated payment exists or a payment with a
            // known method matched.
            query.Append("(case when G.idPagoConsolidado is not null then 1 when E.descripcion is not null then 1 else 0 end) as esPagado, ");
            query.Append("A.consecutivo as conse, ");
            // Non-cancelled remissions get the fixed placeholder '0001-01-01 00:00:00' instead of
            // a cancellation date.
            query.Append("(case when A.estatus = 1 then A.fechaCancelacion else '0001-01-01 00:00:00' end) as fechaCancelacion ");
            query.Append(string.Format("from {0} A ", Tablas.REMISION));
            query.Append(string.Format("left	join {0} B on (A.idRemision=B.idRemision) ", Tablas.ENVIO));
            query.Append(string.Format("left	join {0} C on (B.idSucursalDestino=C.idSucursal) ", Tablas.SUCURSAL));
            // A payment is matched only if it falls on the same calendar day as the remission's
            // fechaPago. Payments on other days do not join.
            query.Append(string.Format("left	join {0} D on (A.idRemision=D.idElemento and DATE_FORMAT(A.fechaPago,'%Y-%m-%d')=DATE_FORMAT(D.fecha,'%Y-%m-%d')) ", Tablas.PAGO));
            query.Append(string.Format("left	join {0} E on (E.idFormaPago=D.idFormaPago) ", Tablas.FORMA_PAGO));
            // Only the first trip's flow row is joined; it is used for its print date in the
            // filter below.
            query.Append(string.Format("left 	join {0} F on (A.idRemision=F.idRemision and F.numeroViaje=1) ", Tablas.FLUJO_REMISION));
            query.Append(string.Format("left	join {0} G on (A.idRemision=G.idElemento) ", Tablas.PAGO_CONSOLIDADO));
            query.Append("where A.consecutivo>0 ");
            // A remission qualifies if its creation, delivery, payment, first-trip print or
            // cancellation date falls in the range.
            query.Append("and ((DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin) ");
            query.Append("or (DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin) ");
            query.Append("or (DATE_FORMAT(A.fechaPago,'%Y-%m-%d') between @fechaInicio and @fechaFin) ");
            query.Append("or (DATE_FORMAT(F.fechaImpreso,'%Y-%m-%d') between @fechaInicio and @fechaFin) ");
            query.Append("or (DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin)) "); //se agrega para mostrar tambien los cancelados 
            // Remissions with status 2 are always excluded.
            query.Append("and A.estatus not in (2) ");
            // The inner result has one row per remission consecutive and payment method, so split
            // payments give separate rows.
            query.Append("group by A.consecutivo,E.idFormaPago ");
            query.Append(") A  ");
            query.Append("where 1=1 ");
            // The outer grouping is by reporting user, folio and payment method.
            query.Append("group by A.usuarioReportar,A.consecutivo,A.formaPago ");
            // conse is the raw numeric consecutive, so rows sort by number rather than by the
            // formatted folio text.
            query.Append("order by A.conse ");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de vales
        /// </summary>
        public StringBuilder reporteVales(long idElemento = 0, string folio = "") {
            StringBuilder query = new StringBuilder();

            query.Append("select distinct idVale, ");
            // The voucher folio shown is the identifier and consecutive joined by a hyphen.
            query.Append("concat(identificador,'-',consecutivo) as consecutivo, ");
            query.Append("A.montoVale as monto, ");
            query.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
            query.Append("A.concepto, ");
            query.Append("(case A.origen when 1 then 'TICKET' when 2 then 'REMISION' when 3 then 'FRENTE' else 'LIBRE' end) as origen, ");
            query.Append("A.consecutivoOrigen, ");
            query.Append("(case A.estatus when 0 then 'EMITIDO' when 1 then 'CANJEADO' when 2 then 'VENCIDO' when 3 then 'CANCELADO' else '' end) as estatus, ");
            query.Append("B.descripcion as sucursalEstatus, ");
            query.Append("A.fechaModificacion, ");
            query.Append("A.comentarioEstatus ");
            query.Append(string.Format("from {0} A ", Tablas.VALE));
            query.Append(string.Format("left join sucursal B on (A.sucursalEstatus=B.idSucursal) ", Tablas.SUCURSAL));
            query.Append("where 1=1 ");
            // A non-blank folio takes priority: idElemento and the date range are then ignored.
            if (folio.Trim().Length > 0) {
                int numero = 0;
                // A folio that parses as int is inlined and matched against either the voucher's
                // consecutive or its origin consecutive. Under MySQL's default mode, || acts as
                // OR.
                if (int.TryParse(folio, out numero)) {
                    query.Append("and (consecutivo = '" + folio + "' || consecutivoOrigen = '" + folio + "' ) ");
                } else {
                    // Any other folio has its backslashes and single quotes doubled before being
                    // inlined, then compared with the composed identifier-consecutive text.
                    string folioSeguro = folio.Replace("\\", "\\\\").Replace("'", "''");
                    query.Append("and concat(identificador,'-',consecutivo) = '" + folioSeguro + "' ");
                }
            } else {
                // Without a folio, idElemento 0 means a date-range search. Any other value filters
                // by origin and requires the caller to bind @idElemento.
                if (idElemento == 0) {
                    query.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                } else {
                    query.Append("and idOrigen=@idElemento ");
                }
            }
            // Orders by the first column, idVale, ascending.
            query.Append("ORDER by 1");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de promociones
        /// </summary>
        public StringBuilder reportePromociones(int estatus) {
            StringBuilder query = new StringBuilder();

            query.Append("select distinct A.codigo, ");
            query.Append("A.consecutivo, ");
            query.Append("A.descripcion, ");
            query.Append("A.descripcionLarga, ");
            query.Append("DATE_FORMAT(A.inicioVigencia,'%d/%m/%Y') as inicioVigencia, ");
            query.Append("A.finVigencia, ");
            query.Append("B.descripcion as productoBaseDescripcion, ");
            query.Append("A.cantidadProductoBase, ");
            query.Append("C.descripcion as productoPromocionDescripcion, ");
            query.Append("A.cantidadProductoPromocion, ");
            query.Append("(case A.estatus when 0 then 'GENERADO' when 1 then 'ACTIVO' when 2 then 'VENCIDO' when 3 then 'CANCELADO' else '' end) as estatus, ");
            // Promotion types other than 0 to 3 are labelled TODAS.
            query.Append("(case A.tipoPromocion when 0 then 'DOS_POR_UNO' when 1 then 'PORCENTAJE' when 2 then 'PRODUCTO_GRATIS' when 3 then 'DESCUENTO_MONTO' else 'TODAS' end) as tipoPromocion ");
            query.Append(string.Format("from {0} A ", Tablas.PROMOCION));
            query.Append(string.Format("left join {0} B on (A.productoBase=B.idProducto) ", Tablas.PRODUCTO));
            query.Append(string.Format("left join {0} C on (A.productoPromocion=C.idProducto) ", Tablas.PRODUCTO));
            // A negative estatus lists promotions of every status. Zero or more is written into
            // the SQL as an integer literal.
            if (estatus >= 0) {
                query.Append(string.Format("where A.estatus={0} ", estatus));
            }
            query.Append("ORDER by A.consecutivo");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de incidencias de un cliente
        /// </summary>
        public StringBuilder reporteIncidenciasCliente(bool soloGeneradas) {
            // The caller must bind @idCliente.
            StringBuilder query = new StringBuilder();

            query.Append("select	A.idIncidenciaCliente,A.descripcion,A.consecutivoRemision,A.fechaCreacion,B.descripcion as sucursal, ");
            query.Append("case A.estatus when 0 then 'GENERADA' when 1 then 'PROCESADA' when 2 then 'CANCELADA' end as estatus, ");
            query.Append("C.descripcion as sucursalEstatus, ");
            // Type 1 is labelled EN_CONTRA here, while reporteIncidenciasGeneral labels the same
            // code PENALIZADA.
            query.Append("case A.tipo when 0 then 'INFORMATIVA' when 1 then 'EN_CONTRA' when 2 then 'A_FAVOR' end as tipo, ");
            query.Append("A.monto, ");
            // The status date is shown only when a status branch has been recorded.
            query.Append("case when A.sucursalEstatus is null then null else A.fechaModificacion end as fechaEstatus, ");
            query.Append("A.comentarioEstatus, A.usuarioCreacion, A.usuarioModificacion ");
            query.Append(string.Format("from 	{0} A ", Tablas.INCIDENCIA_CLIENTE));
            query.Append(string.Format("inner	join {0} B on (A.idSucursal=B.idSucursal) ", Tablas.SUCURSAL));
            query.Append(string.Format("left	join {0} C on (A.sucursalEstatus=C.idSucursal) ", Tablas.SUCURSAL));
            query.Append("where A.idCliente=@idCliente ");
            // When true, only incidents with status 0, labelled GENERADA, are returned.
            if (soloGeneradas) {
                query.Append("and A.estatus=0 ");
            }
            query.Append("ORDER by A.idIncidenciaCliente desc");

            return query;
        }

        /// <summary>
        /// Reporte de incidencias a nivel general
        /// </summary>
        public StringBuilder reporteIncidenciasGeneral(int estatusIncidenciaCliente) {
            StringBuilder query = new StringBuilder();

            query.Append("select	A.idIncidenciaCliente,A.descripcion,A.consecutivoRemision,A.fechaCreacion,B.descripcion as sucursal, ");
            query.Append("case A.estatus when 0 then 'GENERADA' when 1 then 'PROCESADA' when 2 then 'CANCELADA' end as estatus, ");
            query.Append("C.descripcion as sucursalEstatus, ");
            query.Append("case A.tipo when 0 then 'INFORMATIVA' when 1 then 'PENALIZADA' when 2 then 'A_FAVOR' end as tipo, ");
            query.Append("A.monto, ");
            query.Append("case when A.sucursalEstatus is null then null else A.fechaModificacion end as fechaEstatus, ");
            query.Append("A.comentarioEstatus ");
            query.Append(string.Format("from 	{0} A ", Tablas.INCIDENCIA_CLIENTE));
            query.Append(string.Format("inner	join {0} B on (A.idSucursal=B.idSucursal) ", Tablas.SUCURSAL));
            query.Append(string.Format("left	join {0} C on (A.sucursalEstatus=C.idSucursal) ", Tablas.SUCURSAL));
            query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            // A negative value returns every status. Otherwise the filter uses @estatus, which the
            // caller must bind.
            if (estatusIncidenciaCliente>=0) {
                query.Append("and A.estatus=@estatus ");
            }
            // Sorts ascending by id, unlike the per-client report, which sorts descending.
            query.Append("ORDER by A.idIncidenciaCliente ");

            return query;
        }

        /// <summary>
        /// Consulta del reporte de saldo a favor
        /// </summary>
        public StringBuilder reporteSaldoFavor() {

            // The query has no WHERE or ORDER BY clause, so it returns every balance whose client
            // and person rows exist, in no guaranteed order.
            StringBuilder query = new StringBuilder();

            query.Append("select distinct A.idSaldoFavor, ");
            query.Append("A.idCliente, ");
            query.Append("concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
            query.Append("A.saldoActual, ");
            query.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
            query.Append("A.usuarioCreacion ");
            query.Append(string.Format("from 	{0} A ", Tablas.SALDO_FAVOR));
            // Inner joins drop balances whose client or person row is missing.
            query.Append(string.Format("inner	join {0} B on (A.idCliente=B.idCliente) ", Tablas.CLIENTE));
            query.Append(string.Format("inner	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));

            return query;

        }

        /// <summary>
        /// Consulta del reporte de creditos
        /// </summary>
        public StringBuilder reporteCreditos() {
            StringBuilder query = new StringBuilder();

            query.Append("select 	A.idCredito,A.idCliente, ");
            query.Append("concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
            query.Append("A.creditoActual,B.creditoMaximo, ");
            query.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion,A.usuarioCreacion ");
            query.Append(string.Format("from 	{0} A ", Tablas.CREDITO));
            query.Append(string.Format("inner	join {0} B on (A.idCliente=B.idCliente) ", Tablas.CLIENTE));
            query.Append(string.Format("inner	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            // Only clients with aplicaCredito set to 1 are listed, and their maximum credit comes
            // from the client row.
            query.Append("where 	B.aplicaCredito=1 ");
            // Orders by the third column, the composed client name.
            query.Append("order by 3 ");

            return query;
        }
    }
}
