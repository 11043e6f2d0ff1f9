/*
 * Builds MySQL query text for order, delivery and inventory reports, each method returning a new
 * StringBuilder that the caller runs with named parameters such as @idSucursal, @fechaInicio,
 * @fechaFin, @consecutivo and @idSucursalOrigen, which are referenced here but bound elsewhere.
 * Each method appends a fixed select skeleton and then adds joins, filters and ordering chosen
 * from ReporteDTO flags or its own arguments. Enum values and the user permission list are written
 * straight into the text, while dates and ids come in as parameters. No state is kept between
 * calls, so the methods can be used in any order.
 */
namespace Common.Querys
{
    using Common.Objetos;
    using System;
    using System.Linq;
    using System.Text;
    public partial class ConsultaReporte
    {
        public StringBuilder reporteOrdenesProductos(ReporteDTO reporteDTO)
        {
            StringBuilder sb = new StringBuilder();
            // Every fragment ends with a space so the next appended fragment still forms valid
            // SQL; keep that when adding clauses.
            sb.Append("select	A.fechaCreacion as Fecha, ");
            sb.Append("(case A.tipoOrden when (0) then concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) when (1) then concat('Sucursal: ',D.descripcion) end) as Proveedor, ");
            sb.Append("A.consecutivo as Orden, A.vale as Vale, (Case A.metodoSurtido when 1 then 'Remisión' when 2 then 'Factura' else '' end) as 'M. Surtido', referenciaOrden as Referencia, ");
            sb.Append("concat(F.codigoInterno,' - ',F.descripcion)  as Producto, G.descripcion as Sucursal ");
            sb.Append("from orden A ");
            // A.idProveedor holds a supplier id for type 0 orders and a branch id for type 1
            // orders, which is why it also feeds the sucursal D join below.
            sb.Append("left join proveedor B on (A.idProveedor=B.idProveedor and A.tipoOrden = 0) ");
            sb.Append("left join persona C on (B.idPersona=C.idPersona) ");
            sb.Append("left join sucursal D on (A.idProveedor=D.idSucursal and A.tipoOrden = 1) ");
            sb.Append("inner join productoorden E on (A.idOrden=E.idOrden) ");
            sb.Append("inner	join producto F on (E.idProducto=F.idProducto) ");
            sb.Append("inner	join sucursal G on (A.idSucursal=G.idSucursal) ");
            sb.Append("where A.idSucursal=@idSucursal ");

            // TODAS adds no type filter; otherwise the enum's integer is inlined, so a value cast
            // to 1 appends "and A.tipoOrden=1".
            if (!reporteDTO.orden.tipoOrden.Equals(ValueObjects.TipoOrden.TODAS))
            {
                sb.Append("and A.tipoOrden=" + (int)reporteDTO.orden.tipoOrden + " ");
            }
            // A positive consecutivo looks up that one order number and skips the date range and
            // every filter in the else branch; zero or negative falls back to the date range.
            if (reporteDTO.consecutivo > 0)
            {
                sb.Append("and A.consecutivo=@consecutivo ");
            }
            else
            {
                // fechaCreacion is formatted as yyyy-mm-dd text, so the time part is dropped and
                // both ends of the range include their whole day.
                sb.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

                if (!reporteDTO.orden.metodoSurtido.Equals(ValueObjects.MetodoSurtido.TODOS))
                {
                    sb.Append("and A.metodoSurtido=" + (int)reporteDTO.orden.metodoSurtido + " ");
                }
                if (!reporteDTO.orden.estatus.Equals(ValueObjects.EstatusOrden.TODOS))
                {
                    sb.Append("and A.estatus=" + (int)reporteDTO.orden.estatus + " ");
                }
                // The supplier filter applies only to purchase orders with a positive supplier id;
                // id 0 means all suppliers.
                if (reporteDTO.orden.tipoOrden.Equals(ValueObjects.TipoOrden.ORDEN_COMPRA) && reporteDTO.orden.proveedor.idProveedor > 0)
                {
                    sb.Append("and A.idProveedor=" + reporteDTO.orden.proveedor.idProveedor + " ");
                }
                // For transfer orders the chosen branch is matched against A.idProveedor, the
                // column that holds the branch id for that order type.
                if (reporteDTO.orden.tipoOrden.Equals(ValueObjects.TipoOrden.ORDEN_TRASPASO) && reporteDTO.orden.sucursal.idSucursal > 0)
                {
                    sb.Append("and A.idProveedor=" + reporteDTO.orden.sucursal.idSucursal + " ");
                }
            }
            // Ordering by type and then consecutivo keeps each order's product rows together.
            sb.Append("order by A.tipoOrden,A.consecutivo ");
            return sb;
        }
        /// <summary>
        /// Returns daily counts grouped as ENTREGADOS (status 5), CANCELADOS (status 6) or
        /// PENDIENTES (anything else) for charts. esfrentes switches to a remision-to-envio query
        /// broken down by branch; otherwise remision and traspaso counts are stacked in one union.
        /// frentesRecibidos picks received versus sent fronts, and graficaLocal picks which pair of
        /// remision tables is read.
        /// </summary>
        public StringBuilder graficaPedidosLocalesFrentes(bool esfrentes, System.Collections.Generic.List<string> usuarioPermisos, bool frentesRecibidos, bool graficaLocal)
        {
            StringBuilder sb = new StringBuilder();
            // The list is joined even when empty, but it is only appended when it has entries, so
            // an empty list adds no usuarioCreacion filter.
            String lista = String.Join(",", usuarioPermisos.ToList());
            // Flow rows with these statuses are dropped. With any permissions present, 6 leaves
            // the list; for example, a flow at status 6 is excluded with no permissions and
            // counted as CANCELADOS with them. Only the non-frentes branch uses this value.
            String estatus = "(6,7,8,9,10,11,12,13,14)";
            if (usuarioPermisos.Count() > 0)
            {
                estatus = "(7,8,9,10,11,12,13,14)";
            }
            if (esfrentes)
            {
                // Received fronts are reported by sending branch A.idSucursal and sent fronts by
                // destination branch; the same choice drives the sucursal C join and the grouping
                // column below, so the three must change together.
                String sucursalBus = "A.idSucursal ";
                if (!frentesRecibidos)
                {
                    sucursalBus = "B.idSucursalDestino as idSucursal ";
                }

                // sucursalBus already ends with a space before this comma. tipo is the constant
                // '0' here, and count(0) counts joined rows per group.
                sb.Append("select 	" + sucursalBus + ", (case B.estatus when 5 then 'ENTREGADOS' when 6 then 'CANCELADOS'  else 'PENDIENTES' end) as estatus, DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') as fechaEntrega, '0' as tipo, count(0) as cuantos, C.abreviatura ");
                sb.Append("from 	remision A ");
                // The frentes branch excludes its own fixed status list instead of the
                // permission-dependent one.
                sb.Append("inner	join envio B on (A.idRemision=B.idRemision and (B.estatus not in (6,7,8,9,10,11,12,13,14))) ");

                if (frentesRecibidos)
                {
                    sb.Append("inner	join sucursal C on (A.idSucursal=C.idSucursal) ");
                }
                else
                {
                    sb.Append("inner	join sucursal C on (B.idSucursalDestino=C.idSucursal) ");
                }

                sb.Append("where 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

                if (frentesRecibidos)
                {
                    // Received: the current branch is the destination, and counts are split by
                    // sending branch.
                    sb.Append("and 	B.idSucursalDestino = @idSucursal ");
                    sb.Append("group 	by DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d'),(case B.estatus when 5 then 'ENTREGADOS' when 6 then 'CANCELADOS'  else 'PENDIENTES' end),A.idSucursal ");
                }
                else
                {
                    // Sent: the current branch is the origin, and counts are split by destination
                    // branch.
                    sb.Append("and 	B.idSucursalOrigen = @idSucursal ");
                    sb.Append("group 	by DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d'),(case B.estatus when 5 then 'ENTREGADOS' when 6 then 'CANCELADOS'  else 'PENDIENTES' end),B.idSucursalDestino ");
                }
                // Sorts by branch id, then delivery date, then status label.
                sb.Append("order 	by 1,3,2 ");
            }
            else
            {
                // The same flag picks both the remision table and its flow table, so A and B
                // always come from the same pair of Tablas constants.
                String tablaFlujoRemision = graficaLocal ? Tablas.FLUJO_REMISION : Tablas.FLUJO_REMISION_LECTURA;
                sb.Append("select 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') as fechaEntrega, (case B.estatus when 5 then 'ENTREGADOS' when 6 then 'CANCELADOS' else 'PENDIENTES' end) as estatus, '0' as tipo, count(0) as cuantos ");
                sb.Append("from 	" + (graficaLocal ? Tablas.REMISION : Tablas.REMISION_LECTURA) + " A ");
                // Flow rows are limited to one fixed areaAsignada literal, the same one used in
                // the traspaso half below.
                sb.Append("inner	join "+tablaFlujoRemision+" B on (A.idRemision=B.idRemision and B.areaAsignada=312022060817480785 and (B.estatus not in "+ estatus + ")) ");
                sb.Append("where 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                // Remisions of tipo 4 are left out; the traspaso half has no such tipo filter.
                sb.Append("and A.tipo not in (4) ");
                if (usuarioPermisos.Count() > 0)
                {
                    sb.Append("and A.usuarioCreacion in ("+lista+") ");
                }
                sb.Append("group 	by DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d'), (case B.estatus when 5 then 'ENTREGADOS' when 6 then 'CANCELADOS'  else 'PENDIENTES' end) ");
                // union all keeps both halves intact; tipo '0' marks remision counts and '1'
                // traspaso counts for the same date and status, and both selects must keep the
                // same column count and order.
                sb.Append("union all ");
                sb.Append("select 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') as fechaEntrega, (case B.estatus when 5 then 'ENTREGADOS' when 6 then 'CANCELADOS' else 'PENDIENTES' end) as estatus, '1' as tipo,count(0) as cuantos ");
                sb.Append("from 	traspaso A ");
                sb.Append("inner	join flujotraspaso B on (A.idTraspaso=B.idTraspaso and B.areaAsignada=312022060817480785 and (B.estatus not in " + estatus + ")) ");
                sb.Append("where 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                if (usuarioPermisos.Count() > 0)
                {
                    sb.Append("and A.usuarioCreacion in (" + lista + ") ");
                }
                sb.Append("group 	by DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d'), (case B.estatus when 5 then 'ENTREGADOS' when 6 then 'CANCELADOS' else 'PENDIENTES' end) ");
                // This ordering applies to the whole union: by date, then status label.
                sb.Append("order 	by 1,2 ");
                sb.Append(" ");
                sb.Append(" ");
            }
            return sb;
        }
        public StringBuilder informacionPendientesEntregados(ReporteDTO reporteDTO)
        {
            StringBuilder sb = new StringBuilder();

            // A null list is replaced on the caller's DTO itself, so later code sees an empty list
            // instead of null.
            if(reporteDTO.usuariosPermisos == null)
            {
                reporteDTO.usuariosPermisos = new System.Collections.Generic.List<string>();
            }
            String lista = String.Join(",", reporteDTO.usuariosPermisos.ToList());
            String estatus = "(6,7,8,9,10,11,12,13,14)";
            // Status 6 is kept when there are permissions or when esCancelados is set. For
            // example, with esCancelados and no permissions, the later "in (6)" filter finds
            // cancelled rows; with 6 still excluded here, it would match nothing.
            if (reporteDTO.usuariosPermisos.Count() > 0 || reporteDTO.esCancelados)
            {
                estatus = "(7,8,9,10,11,12,13,14)";
            }
            if (reporteDTO.esTraspaso)
            {
                // In report mode consecutivo 120 on trip 2 is shown as 120-2, so the same transfer
                // can show up once per trip.
                String columnaConsecutivo = reporteDTO.vieneDeReporte ? "concat(A.consecutivo,'-',B.numeroViaje) as consecutivo" : "A.consecutivo";
                sb.Append("select 	" + columnaConsecutivo + ", DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') as fechaEntrega, DATE_FORMAT(A.fechaCreacion, '%d/%m/%Y %H:%i:%s') as fechaCreacion, A.atendio as atiende, ");
                sb.Append("(case B.estatus ");
                sb.Append("when 0 then 'GUARDADO' when 1 then 'IMPRESO' when 2 then 'PROCESO' when 3 then 'CARGANDO' when 4 then 'EN_RUTA' when 5 then 'ENTREGADO' when 6 then 'CANCELADO' when 7 then 'BLOQUEADO' ");
                sb.Append("when 8 then 'CLIENTE' when 9 then 'FRENTE' when 10 then 'POR_COBRAR' when 11 then 'PAGADO' when 12 then 'ELIMINAR' when 13 then 'COTIZADO' when 14 then 'NO_ENTREGADO' ");
                sb.Append("end) as estatus, ");
                // infoRuta is an empty string when idCamion is not positive; otherwise it joins
                // truck code and driver name from the left joins.
                sb.Append("(case when B.idCamion > 0 then (concat(D.codigoInterno, ' - ',F.nombre,' ', F.apellidoPaterno)) else '' end )as infoRuta, ");
                sb.Append("C.descripcion as sucursal, ");
                sb.Append("A.idTraspaso as idElemento, ");
                sb.Append("A.idSucursalOrigen as idSucursalOrigen, ");

                // Each stage timestamp is formatted as day/month/year time, and one that formats
                // to 01/01/0001 00:00:00 is shown as an empty string.
                sb.Append("(case DATE_FORMAT(B.fechaImpreso, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaImpreso, '%d/%m/%Y %H:%i:%s') end ) as fechaImpreso, (case DATE_FORMAT(B.fechaProceso, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaProceso, '%d/%m/%Y %H:%i:%s') end ) as fechaProceso, (case DATE_FORMAT(B.fechaCargando, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaCargando, '%d/%m/%Y %H:%i:%s') end ) as fechaCargando, (case DATE_FORMAT(B.fechaRuta, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaRuta, '%d/%m/%Y %H:%i:%s') end ) as fechaRuta, (case DATE_FORMAT(B.fechaEntregado, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaEntregado, '%d/%m/%Y %H:%i:%s') end ) as fechaEntregado, ");
                // Transfers have no express or paid flags, so fixed 'N/A' values keep the column
                // layout of the remision query.
                sb.Append("'N/A' as express, ");
                sb.Append("'N/A' as pagado, ");
                sb.Append("A.motivoCancelacion as comentarios, ");
                sb.Append("B.estatus as status, ");
                // Each span is in hours to two decimals and negatives are clamped to 0. For
                // example, impreso 08:00 and proceso 09:30 give 5400/3600 = 1.50; a stage that
                // comes out earlier than the one before gives 0.00.
                sb.Append("round(GREATEST(((UNIX_TIMESTAMP(B.fechaProceso) - UNIX_TIMESTAMP(B.fechaImpreso))/ 3600),0),2) as impresoProceso, round(GREATEST(((UNIX_TIMESTAMP(B.fechaCargando) - UNIX_TIMESTAMP(B.fechaProceso))/ 3600),0),2) as procesoCargando, round(GREATEST(((UNIX_TIMESTAMP(B.fechaRuta) - UNIX_TIMESTAMP(B.fechaCargando))/ 3600),0),2) as cargandoRuta, round(GREATEST(((UNIX_TIMESTAMP(B.fechaEntregado) - UNIX_TIMESTAMP(B.fechaRuta))/ 3600),0),2) as rutaEntregado, round(GREATEST(((UNIX_TIMESTAMP(B.fechaEntregado) - UNIX_TIMESTAMP(B.fechaImpreso))/ 3600),0),2) as tTotal ");
                // L.peso is selected only when the L subquery is joined further down; both use the
                // same vieneDeReporte test and must stay in step.
                if (reporteDTO.vieneDeReporte)
                {
                    sb.Append(",L.peso ");
                }
                sb.Append("from 	" + Tablas.TRASPASO+" A " );
                sb.Append("inner	join " + Tablas.FLUJO_TRASPASO+" B on (A.idTraspaso=B.idTraspaso and (B.estatus not in "+ estatus + ")) ");
                sb.Append("inner	join "+Tablas.SUCURSAL+" C on (A.idSucursalOrigen=C.idSucursal) ");

                sb.Append("left join "+Tablas.CAMION+" D on (B.idCamion=D.idCamion) ");
                sb.Append("left join "+Tablas.EMPLEADO+" E on (B.chofer=E.idEmpleado) ");
                sb.Append("left join "+Tablas.PERSONA+" F on (E.idPersona=F.idPersona) ");

                if (reporteDTO.vieneDeReporte)
                {
                    // L sums product peso per transfer, rounded to two decimals; the left join
                    // leaves peso null for transfers without product rows.
                    sb.Append("left join (select idTraspaso, round(sum(B.peso),2) as peso from productotraspaso A inner join producto B on (A.idProducto=B.idProducto) group by idTraspaso) L on (A.idTraspaso=L.idTraspaso) ");
                    sb.Append("where 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                }
                else
                {
                    // Outside report mode only the single day @fechaInicio is matched and
                    // @fechaFin is not referenced.
                    sb.Append("where 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d')=@fechaInicio ");
                }
                if (reporteDTO.usuariosPermisos.Count() > 0)
                {
                    sb.Append("and A.usuarioCreacion in ("+lista+") ");
                }
                if (reporteDTO.textoReporte != "TODOS")
                {
                    if (reporteDTO.esEntregados)
                    {
                        sb.Append("and B.estatus in (5) ");
                    }
                    else
                    {
                        if (reporteDTO.esCancelados)
                        {
                            sb.Append("and B.estatus in (6) ");
                        }
                        else
                        {
                            sb.Append("and B.estatus not in (5,6) ");
                        }
                    }
                }
                if (reporteDTO.textoReporte != "TODOS")
                {
                    sb.Append("order by 1,2,3 ");
                }
                else
                {
                    sb.Append("order by status, 1 ");
                }
            }
            else
            {
                // Same layout as the transfer query, but remisions take the atiende column.
                String columnaConsecutivo = reporteDTO.vieneDeReporte ? "concat(A.consecutivo,'-',B.numeroViaje) as consecutivo" : "A.consecutivo";
                sb.Append("select 	" + columnaConsecutivo + ", DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') as fechaEntrega, DATE_FORMAT(A.fechaCreacion, '%d/%m/%Y %H:%i:%s') as fechaCreacion, A.atiende, ");
                sb.Append("(case B.estatus ");
                sb.Append("when 0 then 'GUARDADO' when 1 then 'IMPRESO' when 2 then 'PROCESO' when 3 then 'CARGANDO' when 4 then 'EN_RUTA' when 5 then 'ENTREGADO' when 6 then 'CANCELADO' when 7 then 'BLOQUEADO' ");
                sb.Append("when 8 then 'CLIENTE' when 9 then 'FRENTE' when 10 then 'POR_COBRAR' when 11 then 'PAGADO' when 12 then 'ELIMINAR' when 13 then 'COTIZADO' when 14 then 'NO_ENTREGADO' ");
                sb.Append("end) as estatus, ");
                sb.Append("(case when B.idCamion > 0 then (concat(D.codigoInterno, ' - ',F.nombre,' ', F.apellidoPaterno)) else '' end )as infoRuta, ");
                // For fronts, sucursal shows the sending branch C when received and the
                // destination G when sent, and idElemento is the envio id instead of the remision
                // id.
                if (reporteDTO.esFrentes)
                {
                    if (reporteDTO.frentesRecibidos)
                    {
                        sb.Append("C.descripcion as sucursal, ");
                    }
                    else
                    {
                        sb.Append("G.descripcion as sucursal, ");
                    }
                    sb.Append("B.idEnvio as idElemento, ");
                }
                else
                {
                    sb.Append("C.descripcion as sucursal, ");
                    sb.Append("A.idRemision as idElemento, ");
                }
                // Nothing follows this column with a comma, so each later column fragment starts
                // with its own leading comma.
                sb.Append("A.idSucursal as idSucursalOrigen ");


                if (reporteDTO.esFrentes)
                { 
                    // Fronts fill fechaImpreso and fechaProceso with the current server time and
                    // read envio's fechaCargado and fechaEnRuta for the later stages.
                    sb.Append(",DATE_FORMAT(now(), '%d/%m/%Y %H:%i:%s') as fechaImpreso,DATE_FORMAT(now(), '%d/%m/%Y %H:%i:%s') as fechaProceso,(case DATE_FORMAT(B.fechaCargado, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaCargado, '%d/%m/%Y %H:%i:%s') end ) as fechaCargando,(case DATE_FORMAT(B.fechaEnRuta, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaEnRuta, '%d/%m/%Y %H:%i:%s') end ) as fechaRuta,(case DATE_FORMAT(B.fechaEntregado, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaEntregado, '%d/%m/%Y %H:%i:%s') end ) as fechaEntregado "); 
                }
                else
                {
                    sb.Append(",DATE_FORMAT(B.fechaImpreso, '%d/%m/%Y %H:%i:%s') as fechaImpreso,(case DATE_FORMAT(B.fechaProceso, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaProceso, '%d/%m/%Y %H:%i:%s') end ) as fechaProceso, (case DATE_FORMAT(B.fechaCargando, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaCargando, '%d/%m/%Y %H:%i:%s') end ) as fechaCargando, (case DATE_FORMAT(B.fechaRuta, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaRuta, '%d/%m/%Y %H:%i:%s') end ) as fechaRuta, (case DATE_FORMAT(B.fechaEntregado, '%d/%m/%Y %H:%i:%s') when '01/01/0001 00:00:00' then '' else DATE_FORMAT(B.fechaEntregado, '%d/%m/%Y %H:%i:%s') end ) as fechaEntregado ");
                }
                sb.Append(",(case A.envioExpress when 1 then 'SI' else 'NO' end) as express, ");
                sb.Append("(case A.pagado when 1 then 'SI' else 'NO' end) as pagado, ");
                sb.Append("A.motivoCancelacion as comentarios, ");
                sb.Append("B.estatus as status, ");

                if (reporteDTO.esFrentes) {
                    // For fronts impresoProceso is the fixed text '0.00' and the spans start from
                    // B.fechaCreacion. Zona, the km readings, client arrival and departure and
                    // formaPago come from the joins below in both variants.
                    sb.Append("'0.00' as impresoProceso, round(GREATEST(((UNIX_TIMESTAMP(B.fechaCargado) - UNIX_TIMESTAMP(B.fechaCreacion))/ 3600),0),2) as procesoCargando, round(GREATEST(((UNIX_TIMESTAMP(B.fechaEnRuta) - UNIX_TIMESTAMP(B.fechaCargado))/ 3600),0),2) as cargandoRuta, round(GREATEST(((UNIX_TIMESTAMP(B.fechaEntregado) - UNIX_TIMESTAMP(B.fechaEnRuta))/ 3600),0),2) as rutaEntregado, round(GREATEST(((UNIX_TIMESTAMP(B.fechaEntregado) - UNIX_TIMESTAMP(B.fechaCreacion))/ 3600),0),2) as tTotal, J.zona, B.kmInicial, B.kmFinal, B.llegadaCliente, B.salidaCliente, K.formaPago ");
                }
                else
                {
                    sb.Append("round(GREATEST(((UNIX_TIMESTAMP(B.fechaProceso) - UNIX_TIMESTAMP(B.fechaImpreso))/ 3600),0),2) as impresoProceso, round(GREATEST(((UNIX_TIMESTAMP(B.fechaCargando) - UNIX_TIMESTAMP(B.fechaProceso))/ 3600),0),2) as procesoCargando, round(GREATEST(((UNIX_TIMESTAMP(B.fechaRuta) - UNIX_TIMESTAMP(B.fechaCargando))/ 3600),0),2) as cargandoRuta, round(GREATEST(((UNIX_TIMESTAMP(B.fechaEntregado) - UNIX_TIMESTAMP(B.fechaRuta))/ 3600),0),2) as rutaEntregado, round(GREATEST(((UNIX_TIMESTAMP(B.fechaEntregado) - UNIX_TIMESTAMP(B.fechaImpreso))/ 3600),0),2) as tTotal, J.zona, B.kmInicial, B.kmFinal, B.llegadaCliente, B.salidaCliente, K.formaPago ");
                }
                if (reporteDTO.vieneDeReporte)
                {
                    sb.Append(",L.peso ");
                }
                sb.Append("from 	" + Tablas.REMISION+" A " );
                if (reporteDTO.esFrentes)
                {
                    // B is envio for fronts and the remision flow otherwise; the select reads
                    // different B columns in each case, so this choice must match the esFrentes
                    // branches above.
                    sb.Append("inner	join "+Tablas.ENVIO+" B on (A.idRemision=B.idRemision and (B.estatus not in " + estatus + ")) ");
                }
                else
                {
                    sb.Append("inner	join "+Tablas.FLUJO_REMISION+" B on (A.idRemision=B.idRemision and (B.estatus not in "+ estatus + ")) ");
                }

                sb.Append("inner	join "+Tablas.SUCURSAL+" C on (A.idSucursal=C.idSucursal) ");

                sb.Append("left join "+Tablas.CAMION+" D on (B.idCamion=D.idCamion) ");
                sb.Append("left join "+Tablas.EMPLEADO+" E on (B.chofer=E.idEmpleado) ");
                sb.Append("left join "+Tablas.PERSONA+" F on (E.idPersona=F.idPersona) ");
                sb.Append("left join "+Tablas.DOMICILIO+" H on (A.idDomicilio=H.idDomicilio) ");
                sb.Append("left join "+Tablas.COLONIA+" I on (H.idCOlonia=I.idColonia) ");
                // Only the zone mapped for @idSucursal is used, so a colonia zoned only under
                // other branches gives a null zona.
                sb.Append("left join "+Tablas.ZONA_COLONIA+" J on (J.idColonia=I.idColonia and J.idSucursal=@idSucursal) ");
                // K gathers, per idElemento, the payment method descriptions each followed by a
                // newline and joined with no separator; it is matched on idRemision even for
                // fronts.
                sb.Append("left    join (	select    A.idElemento, GROUP_CONCAT(CONCAT(B.descripcion, CHAR(10)) separator '') as formaPago ");
                sb.Append("from    " + Tablas.PAGO + " A ");
                sb.Append("inner   join "+Tablas.FORMA_PAGO+" B on (A.idFormaPago = B.idFormaPago) ");
                sb.Append("group   by A.idElemento) K on (A.idRemision=K.idElemento) ");

                if (reporteDTO.esFrentes)
                {
                    // Inner join to the destination branch, so envio rows with no matching
                    // destination branch are dropped.
                    sb.Append("inner join "+Tablas.SUCURSAL+" G on (B.idSucursalDestino=G.idSucursal) ");
                }
                if (reporteDTO.vieneDeReporte)
                {
                    if (reporteDTO.esFrentes)
                    {
                        // Weight is summed per envio for fronts and per remision otherwise,
                        // matching the idElemento shown.
                        sb.Append("left join (select idEnvio, round(sum(B.peso),2) as peso from productoenvio A inner join producto B on (A.idProducto=B.idProducto) group by idEnvio) L on (B.idEnvio=L.idEnvio) ");
                    }
                    else
                    {
                        sb.Append("left join (select idRemision, round(sum(B.peso),2) as peso from productoremision A inner join producto B on (A.idProducto=B.idProducto) group by idRemision) L on (A.idRemision=L.idRemision) ");
                    }
                    sb.Append("where 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                }
                else
                {
                    sb.Append("where 	DATE_FORMAT(A.fechaEntrega,'%Y-%m-%d')=@fechaInicio ");
                }
                // Remisions of tipo 4 are left out, as in the chart query.
                sb.Append("and A.tipo not in (4) ");
                if (reporteDTO.usuariosPermisos.Count() > 0)
                {
                    sb.Append("and A.usuarioCreacion in ("+lista+") ");
                }
                // Received fronts need the current branch as destination and sent fronts as
                // origin; outside report mode the other end must also equal @idSucursalOrigen,
                // which the caller then has to bind.
                if (reporteDTO.esFrentes)
                {
                    if (reporteDTO.frentesRecibidos)
                    {
                        sb.Append("and B.idSucursalDestino = @idSucursal ");
                        if (!reporteDTO.vieneDeReporte)
                        {
                            sb.Append("and B.idSucursalOrigen = @idSucursalOrigen ");
                        }
                    }
                    else
                    {
                        sb.Append("and B.idSucursalOrigen = @idSucursal ");
                        if (!reporteDTO.vieneDeReporte)
                        {
                            sb.Append("and B.idSucursalDestino = @idSucursalOrigen ");
                        }
                    }
                }
                if (reporteDTO.textoReporte != "TODOS")
                {
                    if (reporteDTO.esEntregados)
                    {
                        sb.Append("and B.estatus in (5) ");
                    }
                    else
                    {
                        if (reporteDTO.esCancelados)
                        {
                            sb.Append("and B.estatus in (6) ");
                        }
                        else
                        {
                            sb.Append("and B.estatus not in (5,6) ");
                        }
                    }
                }
                if (reporteDTO.textoReporte != "TODOS")
                {
                    sb.Append("order by 1,2,3 ");
                }
                else
                {
                    sb.Append("order by status, 1 ");
                }
            }
            return sb;
        }
        public StringBuilder reporteHistorialInventario()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("call reporteBerel(1,@fechaInicio,@fechaFin); ");
            return sb;
        }
    }
}
