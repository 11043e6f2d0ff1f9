/*
 * Builds the SQL text for the administrative reports of ConsultaReporte. Each method fills a new
 * StringBuilder with one select statement and returns it without running it; several stack selects
 * with union all inside an outer select so that one order by covers them all. Table names come
 * from the Tablas constants. Dates, branch, concept and employee values stay as named parameters
 * (@fechaInicio, @fechaFin, @idSucursal, @codigoConcepto, @idEmpleado) that the caller must bind.
 * Boolean and id arguments decide which filter lines or union branches are appended. Apart from
 * one read of UsuarioLoginCache, no method here touches shared state, so the methods can be called
 * in any order.
 */
using Common.Cache;
using Common.Objetos;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public partial class ConsultaReporte
    {
        /// <summary>
        /// Obtiene el reporte de retiros
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteRetiros()
        {
            StringBuilder consulta = new StringBuilder();
            
            // Each column takes the withdrawal B's value and falls back to the daily record A
            // through ifnull, so a day with no withdrawal still gives one row with consecutivo 0,
            // montoRetirado 0 and montoDisponible equal to A.montoActual.
            consulta.Append("select \tifnull(B.identificador,A.identificador) as identificador, ");
            consulta.Append("ifnull(B.consecutivo,0) as consecutivo, ");
            consulta.Append("round(ifnull(B.montoRetirado,0),2) as montoRetirado, ");
            consulta.Append("round(ifnull(B.montoDisponible,A.montoActual),2) as montoDisponible, ");
            consulta.Append("ifnull(B.fechaCreacion,A.fechaCreacion) as fechaCreacion, ");
            consulta.Append("ifnull(B.usuarioCreacion,A.usuarioCreacion) as usuarioCreacion, ");
            consulta.Append("ifnull(B.usuarioReportar,A.usuarioReportar) as usuarioReportar, ");
            consulta.Append("ifnull(B.numeroImpresion,0) as numeroImpresion, ");
            // montoNoRetirado puts the day's current amount on one row per A: either the row with
            // no withdrawal, or the row whose B matched the latest-withdrawal subquery C. Every
            // earlier withdrawal row gets 0. Example: withdrawals idRetiro 10 (consecutivo 1) and
            // 12 (consecutivo 2) for one user and day give 0 on row 10 and A.montoActual on row
            // 12.
            consulta.Append("round((case ");
            consulta.Append("when C.idRetiro is null and B.idRetiro is null and B.montoDisponible is null then A.montoActual ");
            consulta.Append("when C.idRetiro is null and B.idRetiro is not null then 0 ");
            consulta.Append("else A.montoActual ");
            consulta.Append("end),2) as montoNoRetirado ");
            consulta.Append($"from \t{Tablas.RETIRO_DIARIO} A ");
            // B is matched on both identificador and usuarioCreacion, so another user's
            // withdrawals on the same identificador do not attach to this daily record.
            consulta.Append($"left\tjoin {Tablas.RETIRO} B on (A.identificador=B.identificador and A.usuarioCreacion=B.usuarioCreacion) ");
            // For each user and identificador, C takes the highest idRetiro and the highest
            // consecutivo as separate maxima. B matches C only when its row holds both values, and
            // that is how the latest withdrawal is marked.
            consulta.Append("left\tjoin ( select \tmax(idRetiro) as idRetiro, ");
            consulta.Append("max(consecutivo) as consecutivo ");
            consulta.Append($"from \t{Tablas.RETIRO} ");
            consulta.Append("where \tidentificador between @fechaInicio and @fechaFin ");
            consulta.Append("group\tby usuarioCreacion,identificador ");
            consulta.Append("order \tby usuarioCreacion,idRetiro) C on (B.idRetiro=C.idRetiro and B.consecutivo=C.consecutivo) ");
            // A.identificador is compared directly with the date parameters, the same range the
            // subquery applies to B.
            consulta.Append("where \tA.identificador between @fechaInicio and @fechaFin ");
            // The sort columns all come from B, so days without a withdrawal have null in all
            // three.
            consulta.Append("order \tby B.identificador,B.usuarioCreacion,B.fechaCreacion ");

            return consulta;
        }

        /// <summary>
        /// Obtiene el reporte de los pedidos de tablero de pagos
        /// </summary>
        /// <returns></returns>
        public StringBuilder reportePedidosTableroPagos()
        {
            StringBuilder consulta = new StringBuilder();
            
            // Lists unpaid documents from three sources stacked with union all. Every branch must
            // keep the same nine columns in the same order, since union all lines them up by
            // position. The elemento column tags the source: 0 for ticket, 1 for remision, 2 for
            // renta.
            consulta.Append("select\t* ");
            consulta.Append("from\t( ");
            // Folio is the consecutivo left-padded with zeros: to three digits for tickets (7
            // becomes '007') and six for remisiones and rentas ('000007'). Within each source, the
            // text ordering by Folio then follows the number.
            consulta.Append("select\tdistinct A.idTicket as idElemento,lpad(A.consecutivo,3,'0') as Folio,A.monto as Monto,DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as fecha, ");
            // Tickets carry no type or print flag, so the constants 0 and -1 fill those columns to
            // keep the union aligned.
            consulta.Append("concat('T#',A.consecutivo) as referencia, 0 as tipo, -1 as impreso, A.estatus,0 as elemento ");
            consulta.Append($"from\t{Tablas.TICKET} A ");
            // A ticket counts only when pagado is 0 and estatus is outside 1, 2 and 3. The
            // remision and renta branches use the same two tests and also require consecutivo > 0.
            consulta.Append("where\tA.pagado = 0 ");
            consulta.Append("and		A.estatus not in (1,2,3) ");
            consulta.Append("union all ");
            consulta.Append("select\tdistinct A.idRemision as idElemento,lpad(A.consecutivo,6,'0') as Folio,A.total as Monto,DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as fecha, ");
            // referencia prefixes the consecutivo according to the remision tipo: 1 gives 'R#', 2
            // 'C#', 4 'L#', any other value 'N#'. For example, tipo 2 with consecutivo 15 yields
            // 'C#15'.
            consulta.Append("concat((case A.tipo when 1 then 'R#' when 2 then 'C#' when 4 then 'L#' else 'N#' end),A.consecutivo) as referencia, A.tipo,A.impreso, A.estatus,1 as elemento ");
            consulta.Append($"from\t{Tablas.REMISION} A ");
            // The left join on ENVIO, together with the later test B.idEnvio is null, keeps only
            // remisiones that have no envio row at all.
            consulta.Append($"left\tjoin {Tablas.ENVIO} B on (A.idRemision=B.idRemision) ");
            consulta.Append("where\tA.pagado = 0 ");
            consulta.Append("and		A.consecutivo > 0 ");
            // Unless the active parameters include CREDITOS_EN_TABLERO_PAGOS, remisiones of tipo 2
            // and of canal 3 are left off the board. With that parameter active, both appear.
            if (!UsuarioLoginCache.parametrosActivos.Contains(Parametros.CREDITOS_EN_TABLERO_PAGOS))
            {
                consulta.Append("and A.tipo not in (2)");
                consulta.Append("and A.canal not in (3)");
            }
            consulta.Append("and		A.estatus not in (1,2,3) ");
            consulta.Append("and		B.idEnvio is null  ");
            consulta.Append("union all ");
            consulta.Append("select\tdistinct A.idRenta as idElemento,lpad(A.consecutivo,6,'0') as Folio,A.total as Monto,DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as fecha, ");
            // Rentas take the fixed tipo 5, which sets them apart from the remision tipos 1, 2 and
            // 4 in the shared tipo column.
            consulta.Append("concat('A#',A.consecutivo) as referencia, 5 as tipo,A.impreso, A.estatus,2 as elemento ");
            consulta.Append($"from\t{Tablas.RENTA} A ");
            consulta.Append("where\tA.pagado = 0 ");
            consulta.Append("and		A.consecutivo > 0 ");
            consulta.Append("and		A.estatus not in (1,2,3) ");
            // The outer select exists so that the order by applies to the combined rows of all
            // three branches.
            consulta.Append(" ) A ");
            consulta.Append("order by elemento,Folio ");

            return consulta;
        }

        /// <summary>
        /// Obtiene el reporte de las adquisiciones de los empleados
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteAdquisiciones()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select	A.idAdquisicionEmpleado, D.descripcion as descripcionConcepto, A.monto, A.fecha, ");
            // estatus 0, 1 and 2 show as VIGENTE, PAGADO and CANCELADO, and any other value as ''.
            // tipo 0 is CARGO and every other value ABONO.
            consulta.Append("(case A.estatus when 0 then 'VIGENTE' when 1 then 'PAGADO' when 2 then 'CANCELADO' else '' end ) as estatus, ");
            consulta.Append("(case A.tipo when 0 then 'CARGO' else 'ABONO' end) as tipo, upper(A.comentarios) as comentarios,A.codigoConcepto, ");
            // periodos 1 to 12 are written out as words. Zero, values above 12 and null all fall
            // to 'CERO'.
            consulta.Append("(case A.periodos when 1 then 'UNA' when 2 then 'DOS' when 3 then 'TRES' when 4 then 'CUATRO' when 5 then 'CINCO' when 6 then 'SEIS' ");
            consulta.Append(" when 7 then 'SIETE' when 8 then 'OCHO' when 9 then 'NUEVE' when 10 then 'DIEZ' when 11 then 'ONCE' when 12 then 'DOCE' else 'CERO' end) as periodos, ");
            consulta.Append($" concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as descripcionEmpleado, E.descripcion as descripcionSucursal, A.consecutivo ");
            consulta.Append($"from	{Tablas.ADQUISICION_EMPLEADO} A  ");
            // These inner joins drop any acquisition whose employee, person, concept catalog entry
            // or branch row is missing.
            consulta.Append($"inner\tjoin {Tablas.EMPLEADO} B on (A.idEmpleado=B.idEmpleado)  ");
            consulta.Append($"inner\tjoin {Tablas.PERSONA} C on (B.idPersona=C.idPersona)  ");
            consulta.Append($"inner\tjoin {Tablas.CATALOGO_ADQUISICION} D on (A.codigoConcepto=D.codigo)  ");
            consulta.Append($"inner\tjoin {Tablas.SUCURSAL} E on (A.idSucursal=E.idSucursal) ");
            // DATE_FORMAT turns the date into a 'YYYY-MM-DD' string and drops the time. The
            // parameters must be in that form, and a row at any hour of the end day is still
            // included.
            consulta.Append("where DATE_FORMAT(A.fecha,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            return consulta;
        }

        /// <summary>
        /// Obtiene el reporte de vales
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteMontoVales(ReporteDTO reporteDTO)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select\tidElemento, ");
            // montoVale is what the payment covered after change: monto 500 with cambio 20 gives
            // 480. Only PAGO rows with idFormaPago 9 are read.
            consulta.Append("monto-cambio as montoVale ");
            consulta.Append($"from\t{Tablas.PAGO} ");
            consulta.Append("where	idFormaPago = 9 ");
            consulta.Append("and		DATE_FORMAT(fecha,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            // reporteDTO and its elemento must not be null, because idDocumento is read directly.
            // idDocumento 1 keeps elemento 0 and 2, 2 keeps 1 and 2, and 3 keeps all three. Any
            // other value adds no elemento filter, so every elemento is returned.
            if (reporteDTO.elemento.idDocumento == 1)
                consulta.Append("and		elemento in (0,2) ");

            else if (reporteDTO.elemento.idDocumento == 2)
                consulta.Append("and		elemento in (1,2) ");

            else if (reporteDTO.elemento.idDocumento == 3)
                consulta.Append("and		elemento in (0,1,2) ");

            return consulta;
        }

        /// <summary>
        /// Obtiene el reporte de uso interno
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteUsoInterno(bool verProductos, List<string> usuariosPermisos)
        {
            StringBuilder consulta = new StringBuilder();

            // verProductos chooses between one row per product line (true) and one row per
            // internal-use record (false).
            if (verProductos)
            {
                // Rows of tipo 0 join PRODUCTO and use its precioVenta as the cost. costoTotal is
                // cantidad times that price rounded to 2 decimals, so 3 pieces at 12.5 give 37.5.
                consulta.Append("select \tDATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as fecha,A.consecutivo as folio, ");
                consulta.Append("C.codigoInterno as codigo,C.descripcion as producto,B.cantidad as piezas, ");
                consulta.Append("C.precioVenta as costo,round((B.cantidad*C.precioVenta),2) as costoTotal, ");
                consulta.Append("A.comentarios as razonDeUso,A.solicita,A.autoriza,A.entrega, ");
                consulta.Append("(case A.tipo when 0 then 'FERRETERIA' else 'TALLER' end) as tipo ");
                consulta.Append($"from \t{Tablas.USO_INTERNO} A ");
                consulta.Append($"inner\tjoin {Tablas.PRODUCTO_USO_INTERNO} B on (A.idUsoInterno = B.idUsoInterno) ");
                consulta.Append($"inner\tjoin {Tablas.PRODUCTO} C on (B.idProducto = C.idProducto) ");
                consulta.Append("where 1 = 1 ");
                consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                consulta.Append("and A.tipo in (0) ");
                // Rows of tipo 1 are added only when usuariosPermisos holds the string "1"; tipo 0
                // rows are returned whatever the permissions. These rows read the same idProducto
                // column as a REFACCION id and take its precio. The union keeps the first select's
                // column names, so codigo and costo keep their labels.
                if (usuariosPermisos.Contains("1"))
                {
                    consulta.Append("union \tall ");
                    consulta.Append("select \tDATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as fecha, A.consecutivo as folio, ");
                    consulta.Append("C.codigo, C.descripcion as producto,B.cantidad as piezas, ");
                    consulta.Append("C.precio as costo, round((B.cantidad*C.precio),2) as costoTotal, ");
                    consulta.Append("A.comentarios as razonDeUso,A.solicita,A.autoriza, A.entrega, ");
                    consulta.Append("(case A.tipo when 0 then 'FERRETERIA' else 'TALLER' end) as tipo ");
                    consulta.Append($"from \t{Tablas.USO_INTERNO} A ");
                    consulta.Append($"inner\tjoin {Tablas.PRODUCTO_USO_INTERNO} B on (A.idUsoInterno = B.idUsoInterno) ");
                    consulta.Append($"inner\tjoin {Tablas.REFACCION} C on (B.idProducto = C.idRefaccion) ");
                    consulta.Append("where 1 = 1 ");
                    consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                    consulta.Append("and A.tipo in (1) ");
                }
                // order by 1 sorts by the first column, fecha, which by then is already dd/mm/yyyy
                // text.
                consulta.Append("order \tby 1 desc ");
            }

            else
            {
                // Record-level rows. estatus 0 to 2 show as GUARDADO, IMPRESO and CANCELADO, and
                // any other value as NINGUNO.
                consulta.Append("select \tA.idUsoInterno,A.consecutivo, A.solicita, A.autoriza, A.entrega, A.comentarios, DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as fechaCreacion, ");
                consulta.Append("(case A.estatus when 0 then 'GUARDADO' when 1 then 'IMPRESO' when 2 then 'CANCELADO' else 'NINGUNO' end) as estatus, ");
                consulta.Append("(case A.tipo when 0 then 'FERRETERIA' else 'TALLER' end) as tipo ");
                consulta.Append($"from \t{Tablas.USO_INTERNO} A ");
                consulta.Append("where 1 = 1 ");
                consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                // Only permission entries that parse as integers become tipo values: ["0", "1",
                // "x"] gives "and A.tipo in (0,1)". If none parse, no tipo filter is added and all
                // types are listed. usuariosPermisos must not be null in either branch.
                string[] tiposPermitidos = usuariosPermisos.Where(p => { int tipo; return int.TryParse(p, out tipo); }).ToArray();
                if (tiposPermitidos.Count() > 0)
                    consulta.Append("and A.tipo in (" + string.Join(",", tiposPermitidos) + ") ");
                // Sorts by idUsoInterno, highest first.
                consulta.Append("order \tby 1 desc ");
            }

            return consulta;
        }

        /// <summary>
        /// reporte de remisiones producto por cliente
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteRemisionesPorClienteProducto(long idCliente, int idSegmentoCliente, long idDomicilio, bool desdeInicio = false)
        {
            StringBuilder consulta = new StringBuilder();

            // Gives one row per product line of remisiones and of rentas, combined with union all.
            // Both halves must apply the same filters and keep the same column order. The renta
            // half takes the first half's column names, so idProductoRenta and idRenta appear as
            // idProductoRemision and idRemision.
            consulta.Append("select * from ( ");
            consulta.Append("select I.idProductoRemision,A.idRemision, A.atiende, ");
			consulta.Append("A.numeroCotizacion, ");
			// For a cotizacion (estatus 2) the shown consecutivo is numeroCotizacion; otherwise it
			// is the document's own consecutivo.
			consulta.Append("(case A.estatus when 2 then A.numeroCotizacion else A.consecutivo end) as consecutivo,  ");
			consulta.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
            consulta.Append("DATE_FORMAT(A.fechaEntrega,'%d/%m/%Y') as fechaEntrega, ");
            consulta.Append("concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as cliente, ");
            consulta.Append("B.telefono, ");
            consulta.Append("(case A.tipo when 1 then 'REMISION' when 2 then 'CREDITO' when 4 then 'CLIENTE SE LO LLEVA' else 'NOTA SIN ENVIO' end) as tipo, ");
            // The case has no else branch, so estatus values outside 0 to 4 come out as null.
            consulta.Append("(case A.estatus when 0 then 'GUARDADO' when 1 then 'CANCELADO' when 2 then 'COTIZACION' when 3 then 'PAGADO' when 4 then 'PAGADO PARCIAL' end) as estatus, ");
            consulta.Append("D.descripcion as segmento, ");
            consulta.Append("concat(E.calle,', #',E.numero,', ',F.descripcion,', ',G.descripcion) as direccion, ");
            consulta.Append("J.codigoInterno, ");
            consulta.Append("J.descripcion as producto, ");
            consulta.Append("I.cantidad, ");
            consulta.Append("I.precio as monto, ");
            consulta.Append("I.total  ");
            // The inner joins through domicilio, colonia, municipio and estado drop any document
            // whose address chain is incomplete. H adds no column but must still match.
            consulta.Append($"from {Tablas.REMISION} A ");
            consulta.Append($"inner join {Tablas.CLIENTE} B on (A.idCliente=B.idCliente) ");
            consulta.Append($"inner join {Tablas.PERSONA} C on (B.idPersona=C.idPersona) ");
            consulta.Append($"inner join {Tablas.SEGMENTO_CLIENTE} D on (B.idSegmentoCliente=D.idSegmentoCliente) ");
            consulta.Append($"inner join {Tablas.DOMICILIO} E on (A.idDomicilio=E.idDomicilio) ");
            consulta.Append($"inner join {Tablas.COLONIA} F on (E.idColonia=F.idColonia) ");
	        consulta.Append($"inner join {Tablas.MUNICIPIO} G on (F.idMunicipio=G.idMunicipio) ");
	        consulta.Append($"inner join {Tablas.ESTADO} H on (H.idEstado=G.idEstado) ");
            consulta.Append($"inner join {Tablas.PRODUCTO_REMISION} I on (A.idRemision=I.idRemision) ");
            consulta.Append($"inner join {Tablas.PRODUCTO} J on (I.idProducto=J.idProducto) ");
            consulta.Append("where 1=1 ");
            // desdeInicio true skips the date range so every date is included. The @idSucursal
            // filter further down is always applied.
            if (!desdeInicio)
                consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            // An id of zero or less means no filter. The ids are numeric arguments written
            // straight into the text, so idCliente 42 appends "and A.idCliente=42".
            if (idCliente > 0)
                consulta.Append($"and A.idCliente={idCliente} ");

            if (idSegmentoCliente > 0)
                consulta.Append($"and B.idSegmentoCliente={idSegmentoCliente} ");

            if (idDomicilio > 0)
                consulta.Append($"and A.idDomicilio={idDomicilio} ");

            consulta.Append("and A.idSucursal=@idSucursal ");


            consulta.Append(" union all ");
            consulta.Append("select	I.idProductoRenta,A.idRenta, A.atiende, ");
			// Rentas have no quotation number, so 0 fills that column, and fechaInicio takes the
			// place of fechaEntrega. tipo is always 'ANDAMIO'.
			consulta.Append("0 as numeroCotizacion, A.consecutivo,  DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion,DATE_FORMAT(A.fechaInicio,'%d/%m/%Y') as fechaEntrega, ");
			consulta.Append(" concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as cliente, B.telefono, 'ANDAMIO' as tipo, ");
            consulta.Append("(case A.estatus when 0 then 'GUARDADO' when 1 then 'CANCELADO' when 2 then 'COTIZACION' when 3 then 'PAGADO' when 4 then 'PAGADO PARCIAL' end) as estatus, ");
            consulta.Append("D.descripcion as segmento, concat(E.calle,', #',E.numero,', ',F.descripcion,', ',G.descripcion) as direccion, ");
			consulta.Append("J.codigoInterno,J.descripcion as producto, I.cantidad, I.precio as monto, I.total ");
            consulta.Append($"from {Tablas.RENTA} A ");
            consulta.Append($"inner join {Tablas.CLIENTE} B on (A.idCliente=B.idCliente) ");
            consulta.Append($"inner join {Tablas.PERSONA} C on (B.idPersona=C.idPersona) ");
            consulta.Append($"inner join {Tablas.SEGMENTO_CLIENTE} D on (B.idSegmentoCliente=D.idSegmentoCliente) ");
            consulta.Append($"inner join {Tablas.DOMICILIO} E on (A.idDomicilio=E.idDomicilio) ");
            consulta.Append($"inner join {Tablas.COLONIA} F on (E.idColonia=F.idColonia) ");
	        consulta.Append($"inner join {Tablas.MUNICIPIO} G on (F.idMunicipio=G.idMunicipio) ");
	        consulta.Append($"inner join {Tablas.ESTADO} H on (H.idEstado=G.idEstado) ");
            consulta.Append($"inner join {Tablas.PRODUCTO_RENTA} I on (A.idRenta=I.idRenta) ");
            consulta.Append($"inner join {Tablas.PRODUCTO} J on (I.idProducto=J.idProducto) ");
            consulta.Append("where 1=1 ");
            // These are the same optional filters as in the remision half; a change to one half
            // needs the same change here.
            if (!desdeInicio)
                consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            if (idCliente > 0)
                consulta.Append($"and A.idCliente={idCliente} ");

            if (idSegmentoCliente > 0)
                consulta.Append($"and B.idSegmentoCliente={idSegmentoCliente} ");

            if (idDomicilio > 0)
                consulta.Append($"and A.idDomicilio={idDomicilio} ");

            consulta.Append("and A.idSucursal=@idSucursal ");
            consulta.Append(") A ");
            // The outer order sorts by consecutivo, highest first, across both kinds of document.
            consulta.Append("order by A.consecutivo desc");

            return consulta;
        }

        /// <summary>
        /// Obtiene el reporte de la auditoria
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteAuditoria()
        {
            StringBuilder consulta = new StringBuilder();

            // Returns audit rows in the date range, newest idAuditoria first, since order by 1
            // refers to the first selected column.
            consulta.Append("select\tidAuditoria,evento,usuarioCreacion,fechaCreacion,usuarioAutorizacion,impresora,maquina ");
            consulta.Append($"from\t{Tablas.AUDITORIA} ");
            consulta.Append("where	1 = 1 ");
            consulta.Append("and	DATE_FORMAT(fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            consulta.Append("order \tby 1 desc ");

            return consulta;
        }
        /// <summary>
        /// Obtiene el reporte de notificaciones
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteNotificaciones(bool folioRojoRemision, bool folioRojoTraspaso)
        {
            StringBuilder consulta = new StringBuilder();

            // Collects pending alerts from up to six branches stacked with union all, all with the
            // same twelve columns. tipo groups them: 0 for unprinted remisiones, 1 for express and
            // rental alerts, 2 for missing folio rojo. The final order by puts lower tipo first,
            // then the highest consecutivo.
            consulta.Append("select * from ( ");
            consulta.Append("select estatus,consecutivo,fechaEntrega,fechaCreacion,atiende,usuarioCreacion,idSucursal as idSucursalOrigen, concat('La remisión ',consecutivo,' no se ha impreso') as mensaje, 0 as esExpress, (case A.esTransferencia when 0 then 'No' else 'Si' end) as esTransferencia, 1 as elemento, 0 as tipo ");
            consulta.Append($"from {Tablas.REMISION} A ");
            // Takes unprinted remisiones that have a consecutivo assigned and an estatus other
            // than 1.
            consulta.Append("where impreso = 0 ");
            consulta.Append("and	consecutivo > 0 ");
            consulta.Append("and	estatus not in (1) ");
            consulta.Append("union all ");
            consulta.Append("select	A.estatus,A.consecutivo,A.fechaEntrega,A.fechaCreacion,A.atiende,A.usuarioCreacion,A.idSucursal as idSucursalOrigen, concat('Pedido EXPRESS ',consecutivo,' no entregado') as mensaje, 1 as esExpress, (case A.esTransferencia when 0 then 'No' else 'Si' end) as esTransferencia, 1 as elemento, 1 as tipo  ");
            consulta.Append($"from	{Tablas.REMISION} A ");
            // The express branch joins FLUJO_REMISION, so every flow row that passes both estatus
            // filters produces its own line; union all does not merge them.
            consulta.Append($"inner\tjoin {Tablas.FLUJO_REMISION} B on (A.idRemision=B.idRemision and B.estatus not in (6,7,8,9)) ");
            consulta.Append("where A.envioExpress = 1 ");
            consulta.Append("and	A.consecutivo > 0 ");
            consulta.Append("and	A.estatus not in (1) ");
            consulta.Append("and	B.estatus not in (5, 14) ");

            consulta.Append("union all ");
            // Rentas reuse the remision column positions: fechaInicio lands in the fechaEntrega
            // column, and elemento 6 marks them.
            consulta.Append("select estatus,consecutivo,fechaInicio,fechaCreacion,atiende,usuarioCreacion,idSucursal as idSucursalOrigen, concat('La remisión ',consecutivo,' no se ha impreso - ANDAMIOS') as mensaje, 0 as esExpress, (case A.esTransferencia when 0 then 'No' else 'Si' end) as esTransferencia, 6 as elemento, 1 as tipo ");
            consulta.Append($"from {Tablas.RENTA} A ");
            consulta.Append("where impreso = 0 ");
            consulta.Append("and	consecutivo > 0 ");
            consulta.Append("and	estatus not in (1) ");
            consulta.Append("union all ");
            consulta.Append("select	A.estatus,A.consecutivo,A.fechaInicio,A.fechaCreacion,A.atiende,A.usuarioCreacion,A.idSucursal as idSucursalOrigen, concat('Pedido EXPRESS ',consecutivo,' no entregado - ANDAMIOS') as mensaje, 1 as esExpress, (case A.esTransferencia when 0 then 'No' else 'Si' end) as esTransferencia, 6 as elemento, 1 as tipo  ");
            consulta.Append($"from	{Tablas.RENTA} A ");
            // Rental flows are looked up in FLUJO_REMISION by matching idRenta against its
            // idRemision column.
            consulta.Append($"inner\tjoin {Tablas.FLUJO_REMISION} B on (A.idRenta=B.idRemision and B.estatus not in (6,7,8,9)) ");
            consulta.Append("where A.envioExpress = 1 ");
            consulta.Append("and	A.consecutivo > 0 ");
            consulta.Append("and	A.estatus not in (1) ");
            consulta.Append("and	B.estatus not in (5, 14) ");

            // Each folio rojo branch is appended only when its flag is true. It lists documents
            // whose FOLIO_ROJO row has folioRojo 0. distinct makes several such folio rows show
            // the document only once.
            if (folioRojoRemision)
            {
                consulta.Append("union all ");
                consulta.Append("select	distinct B.estatus, B.consecutivo, B.fechaEntrega, B.fechaCreacion, B.atiende, B.usuarioCreacion, B.idSucursal as idSucursalOrigen, concat('No se ha capturado folio rojo de la REMISIÓN ',B.consecutivo) as mensaje, 0 as esExpress, 'No' as esTransferencia, 1 as elemento, 2 as tipo  ");
                consulta.Append($"from {Tablas.FOLIO_ROJO} A ");
                consulta.Append($"inner\tjoin {Tablas.REMISION} B on (A.idElemento=B.idRemision) ");
                consulta.Append("where A.folioRojo=0 ");
                consulta.Append("and A.elemento = 1 ");
            }

            if (folioRojoTraspaso)
            {
                consulta.Append("union all ");
                // TRASPASO names its column atendio, so it is aliased to atiende to line up with
                // the other branches. elemento 5 marks traspasos.
                consulta.Append("select	distinct B.estatus, B.consecutivo, B.fechaEntrega, B.fechaCreacion, B.atendio as atiende, B.usuarioCreacion, B.idSucursalOrigen, concat('No se ha capturado folio rojo del TRASPASO ',B.consecutivo) as mensaje, 0 as esExpress, 'No' as esTransferencia, 5 as elemento, 2 as tipo  ");
                consulta.Append($"from {Tablas.FOLIO_ROJO} A ");
                consulta.Append($"inner\tjoin {Tablas.TRASPASO} B on (A.idElemento=B.idTraspaso) ");
                consulta.Append("where A.folioRojo=0 ");
                consulta.Append("and A.elemento = 5 ");
            }

            // Closing the derived table here keeps the final order by over every branch, including
            // the optional ones.
            consulta.Append(") A ");
            consulta.Append("order by A.tipo, A.consecutivo desc ");

            return consulta;
        }

        /// <summary>
        /// Obtiene el reporte de folio rojo
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteFolioRojo(int consecutivo)
        {
            StringBuilder consulta = new StringBuilder();

            // elemento 5 shows TRASPASO, 4 shows FRENTE, and any other value REMISION.
            // consecutivoElemento joins the branch abbreviation and the document number, so 'AB'
            // and 45 give 'AB-45'. A null fechaCaptura becomes an empty string.
            consulta.Append("select A.idFolioRojo, A.idElemento, A.folioRojo, A.consecutivo, A.comentarios, case A.elemento when 5 then 'TRASPASO' when 4 then 'FRENTE' else 'REMISION' end as elemento , concat(A.abreviaturaSucursal,'-',A.consecutivoElemento) as consecutivoElemento, A.usuarioCaptura, ifnull(DATE_FORMAT(A.fechaCaptura,'%d/%m/%Y %H:%i:%s'), '') as fechaCaptura, A.usuarioCreacion, DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion ");
            consulta.Append($"from {Tablas.FOLIO_ROJO} A ");
            consulta.Append("where 1=1 ");
            // A consecutivo above 0 searches for that exact folioRojo and ignores the date range.
            // Zero or less uses the creation-date range instead.
            if (consecutivo > 0)
                consulta.Append($"and A.folioRojo={consecutivo} ");
            else
                consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            consulta.Append("order by A.elemento, A.consecutivoElemento ");

            return consulta;
        }

        /// <summary>
        /// Obtiene el reporte del catalogo de productos activos
        /// </summary>
        /// <returns></returns>
        public StringBuilder reporteCatalogoContpaq()
        {
            StringBuilder consulta = new StringBuilder();

            // Lists active products (estatus 1) with their fiscal key and base unit. A product
            // whose idUnidad has no CFDI_UNIDAD row is left out by the inner join.
            consulta.Append("select\tA.codigoInterno, ");
            consulta.Append("A.descripcion as nombreProducto, ");
            // fechaAlta is the current date when the query runs, not a stored value. descripcion
            // fills both the name and the description, and tipoProducto and controlExistencia are
            // fixed at 1.
            consulta.Append("DATE_FORMAT(NOW(),'%d/%m/%Y') as fechaAlta, ");
            consulta.Append("A.descripcion as descripcionProducto, ");
            consulta.Append("1 as tipoProducto, ");
            consulta.Append("A.codigoFiscal as claveSat, ");
            consulta.Append("1 as controlExistencia, ");
            consulta.Append("B.unidad as unidadBase ");
            consulta.Append($"from	{Tablas.PRODUCTO} A ");
            consulta.Append($"inner join {Tablas.CFDI_UNIDAD} B on (A.idUnidad=B.idUnidad) ");
            consulta.Append("where	1=1 ");
            consulta.Append("and	A.estatus=1 ");

            return consulta;
        }

        public StringBuilder reporteMovimientosNomina(string codigoConcepto, long idEmpleado, bool verPercepciones,bool filtroFechaCreacion)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select\tconcat(D.nombre,' ', D.apellidoPaterno, ' ', D.apellidoMaterno) as empleado, ");
            consulta.Append("B.semana, ");
            consulta.Append("concat(E.codigoConcepto,'-', E.descripcion) as concepto, ");
            consulta.Append("DATE_FORMAT(A.fechaMovimiento,'%d/%m/%Y %H:%i:%s') as fechaMovimiento, ");
            consulta.Append("A.monto, ");
            consulta.Append("A.referencia, ");
            consulta.Append("A.comentarios, ");
            consulta.Append("A.periodoSemanas, ");
            consulta.Append("A.usuarioCreacion ");
            consulta.Append($"from {Tablas.NOMINA_MOVIMIENTO} A ");
            consulta.Append($"inner join {Tablas.NOMINA} B on (A.idNomina=B.idNomina) ");
            consulta.Append($"inner join {Tablas.EMPLEADO} C on (A.idEmpleado=C.idEmpleado) ");
            consulta.Append($"inner join {Tablas.PERSONA} D on (C.idPersona=D.idPersona) ");
            consulta.Append($"inner join {Tablas.NOMINA_CONCEPTO} E on (E.codigoConcepto=A.codigoConcepto) ");
            consulta.Append("where 1=1 ");
            // filtroFechaCreacion picks which date the range applies to: the record's creation
            // date when true, the movement date when false.
            if (filtroFechaCreacion)
                consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            else
                consulta.Append("and DATE_FORMAT(A.fechaMovimiento,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            // codigoConcepto "000" means every concept; any other code filters through
            // @codigoConcepto. A null codigoConcepto throws here, since Equals is called on it.
            if (!codigoConcepto.Equals("000"))
                consulta.Append("and A.codigoConcepto=@codigoConcepto ");

            // An idEmpleado of zero or less lists every employee.
            if (idEmpleado > 0)
                consulta.Append("and A.idEmpleado=@idEmpleado ");

            // Unless verPercepciones is true, concepts 001, 002 and 003 are excluded.
            if (!verPercepciones)
                consulta.Append("and E.codigoConcepto not in ('001','002','003') ");
            // Sorts by the employee's full name, then by the concept text 'codigo-descripcion'.
            consulta.Append("order by 1, 3 ");

            return consulta;
        }
    }
}
