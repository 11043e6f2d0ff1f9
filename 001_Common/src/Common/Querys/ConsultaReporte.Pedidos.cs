/*
 * Builds the text of MySQL report queries about sales, orders, payments, shipments and deliveries,
 * and returns each one unexecuted in a StringBuilder for the caller to run. The methods share no
 * state and can be called in any order; only reporteOrdenes hands work to another member,
 * reporteOrdenesProductos. Table names come from the Common.Objetos.Tablas constants, and optional
 * numeric filters are appended as literal text. Every query uses the named parameters @fechaInicio
 * and @fechaFin, which are compared against dates formatted as '%Y-%m-%d'. Most of the queries
 * also use @idSucursal, so the caller has to bind every parameter that appears in the returned
 * text.
 */
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public partial class ConsultaReporte
    {
        public StringBuilder reportePorProductoContabilizar(long idProducto, int idLinea, Boolean contabilizarReferenciados)
        {
            StringBuilder query = new StringBuilder();
            // In this branch, the code, description and sale price come from the referenced
            // product, joined as B at the end. The purchase price and the totals come from the
            // inner rows.
            if (contabilizarReferenciados)
            {
                query.Append("select A.elemento as 'Ele.',B.codigoInterno as 'C. Interno', B.descripcion as Producto, C.descripcion  as Familia, A.cantidadVendida as 'C. Vendida', A.precioCompra as 'P. Compra', ");
                query.Append("B.precioVenta as 'P. Venta', A.totalCompra as 'T. Compra', A.totalVenta as 'T. Venta', concat(@fechaInicio,' / ',@fechaFin) as 'Rango Fecha' ");
                query.Append("from ( ");
                // Groups the union rows by productoReferencia and rounds each total to 2 decimals.
                // For example, two products that both reference product 10, with sold quantities 3
                // and 5 and a purchase price of 2.5, give cantidadVendida 8 and totalCompra 20.00.
                query.Append("select elemento,sum(CantidadVendida) as cantidadVendida, A.precioCompra, A.precioVenta as 'P. Venta', round((A.precioCompra * sum(CantidadVendida)),2) as totalCompra, round((A.precioVenta * sum(CantidadVendida)),2) as totalVenta,  ");
                query.Append("A.idLinea, A.productoReferencia ");
                // The constant 'R' marks remision rows and 'T' marks ticket rows. The outer query
                // carries this value into the 'Ele.' column and sorts on it with order by 1.
                query.Append("from (select 'R' as elemento, D.productoReferencia,D.idLinea, sum(B.Cantidad) as CantidadVendida, D.precioCompra,D.precioVenta ");
                query.Append("from " + Common.Objetos.Tablas.REMISION + " A ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO_REMISION + " B on (A.idRemision=B.idRemision) ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO + " D on (B.idProducto=D.idProducto) ");
                query.Append("where 	DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                // Only the remision side requires consecutivo > 0; the ticket side has no such
                // check. Both sides exclude estatus 1 and 2.
                query.Append("and 	A.consecutivo>0 ");
                query.Append("and 	A.idSucursal=@idSucursal ");
                query.Append("and 	A.estatus not in (1,2) ");
                // The same product and line filters are repeated inside each side of the union,
                // because each side reads its own tables through its own aliases.
                if (idProducto > 0)
                {
                    query.Append("and B.idProducto=" + idProducto + " ");
                }

                if(idLinea != -1)
                {
                    query.Append("and D.idLinea=" + idLinea + " ");
                }

                // Each side groups by idProducto first, so union all produces at most one row per
                // product per source. The outer group by then adds those rows together.
                query.Append("group  by D.idProducto ");
                query.Append("union all ");

                query.Append("select	'T' as elemento, C.productoReferencia,C.idLinea, sum(B.Cantidad) as CantidadVendida, C.precioCompra,C.precioVenta ");
                query.Append("from 	" + Common.Objetos.Tablas.TICKET + " A ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO_TICKET + " B on (A.idTicket=B.idTicket and A.idSucursal=B.idSucursal) ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO + " C on (C.idProducto=B.idProducto) ");
                query.Append("where 	DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                query.Append("and 	A.estatus not in (1,2) ");
                if (idProducto > 0)
                {
                    query.Append("and B.idProducto=" + idProducto + " ");
                }

                if (idLinea != -1)
                {
                    query.Append("and C.idLinea=" + idLinea + " ");
                }

                query.Append("and 	A.idSucursal=@idSucursal ");
                query.Append("group 	by C.idProducto) A ");
                // The derived table is aliased A again. From here on, A means the per-reference
                // rollup, not the remision table.
                query.Append("group by A.productoReferencia) A ");
                // These inner joins drop any rollup row whose productoReferencia does not match a
                // product, or whose idLinea does not match a line.
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO + " B on (A.productoReferencia = B.idProducto) ");
                query.Append("inner	join " + Common.Objetos.Tablas.LINEA + " C on (A.idLinea=C.idLinea) ");
                query.Append("order 	by 1 ");
            }
            else
            {
                // In this branch, the totals are price times summed quantity without rounding.
                // There is no 'Ele.' column here, unlike the referenced branch.
                query.Append("select	A.codigoInterno as 'C. Interno', A.Producto, A.Familia, sum(CantidadVendida) as 'C. Vendida', A.precioCompra as 'P. Compra', A.precioVenta as 'P. Venta', ");
                query.Append("(A.precioCompra * sum(CantidadVendida)) as 'T. Compra', (A.precioVenta * sum(CantidadVendida)) as 'T. Venta', concat(@fechaInicio,' / ',@fechaFin) as 'Rango Fecha' ");
                // The inner query joins linea here, so Familia is resolved per source row, before
                // the outer grouping.
                query.Append("from 	(select	D.idProducto, ");
                query.Append("D.codigoInterno, ");
                query.Append("D.descripcion as Producto, ");
                query.Append("E.descripcion as Familia, ");
                query.Append("sum(B.Cantidad) as CantidadVendida, ");
                query.Append("D.precioCompra,D.precioVenta ");
                query.Append("from " + Common.Objetos.Tablas.REMISION + " A ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO_REMISION + " B on (A.idRemision=B.idRemision) ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO + " D on (B.idProducto=D.idProducto) ");
                query.Append("inner	join " + Common.Objetos.Tablas.LINEA + " E on (D.idLinea=E.idLinea) ");
                query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                query.Append("and A.estatus not in (1,2) ");
                // This branch also applies consecutivo > 0 only to remisiones.
                query.Append("and A.consecutivo>0 ");
                if (idProducto > 0)
                {
                    query.Append("and B.idProducto=" + idProducto + " ");
                }

                if (idLinea != -1)
                {
                    query.Append("and D.idLinea=" + idLinea + " ");
                }

                query.Append("and A.idSucursal=@idSucursal ");
                query.Append("group  by D.idProducto ");
                query.Append("union all ");
                query.Append("select 	C.idProducto,C.codigoInterno, ");
                query.Append("C.descripcion as Producto, ");
                query.Append("D.descripcion as Familia, ");
                query.Append("sum(B.Cantidad) as CantidadVendida, ");
                query.Append("C.precioCompra,C.precioVenta ");
                query.Append("from " + Common.Objetos.Tablas.TICKET + " A ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO_TICKET + " B on (A.idTicket=B.idTicket and A.idSucursal=B.idSucursal) ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO + " C on (C.idProducto=B.idProducto) ");
                query.Append("inner	join " + Common.Objetos.Tablas.LINEA + " D on (C.idLinea=D.idLinea) ");
                query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                query.Append("and A.estatus not in (1,2) ");
                if (idProducto > 0)
                {
                    query.Append("and B.idProducto=" + idProducto + " ");
                }

                if (idLinea != -1)
                {
                    query.Append("and C.idLinea=" + idLinea + " ");
                }

                query.Append("and A.idSucursal=@idSucursal ");
                query.Append("group by C.idProducto) A ");
                // Grouping by codigoInterno merges the remision row and the ticket row of the same
                // product into one line of the report.
                query.Append("group by 	A.codigoInterno ");
            }
            return query;
        }

        /// <summary>
        /// Lists each ticket line in the date range for the branch, sorted by ticket creation time.
        /// Remisiones are not included. Passing idProducto &lt;= 0 lists every product.
        /// </summary>
        public StringBuilder reporteMovimientos(long idProducto)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select	A.atiende as Atiende, ");
            query.Append("A.consecutivo as Folio, ");
            query.Append("A.FechaCreacion as Fecha, ");
            query.Append("C.descripcion as Producto, ");
            query.Append("B.Cantidad, ");
            query.Append("B.total as Total ");
            query.Append("from " + Common.Objetos.Tablas.TICKET + " A ");
            query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO_TICKET + " B on (A.idTicket=B.idTicket and A.idSucursal=B.idSucursal) ");
            query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO + " C on (C.idProducto=B.idProducto) ");
            // The range is inclusive of whole days because both sides are compared as 'yyyy-MM-dd'
            // text.
            query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            if (idProducto > 0)
            {
                query.Append("and B.idProducto=" + idProducto + " ");
            }

            query.Append(" and A.idSucursal=@idSucursal ");
            query.Append("order by A.fechaCreacion ");
            return query;
        }

        /// <summary>
        /// When verProductos is set, the query comes entirely from reporteOrdenesProductos and the
        /// builder created here is discarded. Otherwise it builds an order-level report. A non-zero
        /// folio (consecutivo) selects that single order and bypasses the date, surtido, estatus,
        /// provider and branch filters; the tipoOrden filter still applies.
        /// </summary>
        public StringBuilder reporteOrdenes(Common.Objetos.ReporteDTO reporteDTO)
        {
            StringBuilder query = new StringBuilder();
            if (reporteDTO.verProductos)
            {
                query = reporteOrdenesProductos(reporteDTO);
            }
            else
            {
                query.Append("select	A.consecutivo as Orden, ");
                // Maps tipoOrden 0 to 3 to labels. Any other code gives NULL.
                query.Append("(case A.tipoOrden when 0 then 'O. Compra' when 1 then 'O. Traspaso' when 2 then 'O. T. Uniforme' when 3 then 'O. C. Taller' end) 'Tipo Orden', ");
                query.Append("(case ");
                // A.idProveedor holds a provider id for order types 0 and 3, and a branch id for
                // types 1 and 2. This is why the two left joins below include the tipoOrden test:
                // only the matching join produces data for the Proveedor column.
                query.Append("when A.tipoOrden in (0,3) then concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) ");
                query.Append("when A.tipoOrden in (1,2) then concat('Sucursal: ',D.descripcion) ");
                query.Append("end) as Proveedor, ");
                query.Append("A.comentarios as Descripcion, ");
                query.Append("A.fechaCreacion as Fecha, ");
                query.Append("(Case A.estatus when 0 then 'Emitida' when 1 then 'Parcial' when 2 then 'Surtida' when 3 then 'Descontinuada' when 4 then 'Cancelada' end) as 'Estatus', ");
                query.Append("(Case A.metodoSurtido when 1 then 'Remisión' when 2 then 'Factura' else '' end) as 'M. Surtido', ");
                query.Append("A.fechaModificacion as 'F. Estatus', ");
                query.Append("referenciaOrden as Referencia, ");
                query.Append("A.motivoCancelacion as 'Motivo Cancelacion', ");
                query.Append("E.totalPrecioCompra as TotalPrecioCompra,E.totalPrecioVenta as TotalPrecioVenta,A.usuarioCreacion as Usuario, A.vale as Vale,A.tipoOrden ");
                query.Append("from " + Common.Objetos.Tablas.ORDEN + " A ");
                // These are left joins, so an order whose provider or branch row is missing is
                // still listed, with a NULL Proveedor.
                query.Append("left 	join " + Common.Objetos.Tablas.PROVEEDOR + " B on (A.idProveedor=B.idProveedor and A.tipoOrden in (0,3)) ");
                query.Append("left	join " + Common.Objetos.Tablas.PERSONA + " C on (B.idPersona=C.idPersona) ");
                query.Append("left	join " + Common.Objetos.Tablas.SUCURSAL + " D on (A.idProveedor=D.idSucursal and A.tipoOrden in (1,2)) ");
                // E totals surtida quantity times price per order, looking the line's idProducto
                // up in three tables. Products use precioCompra and precioVenta, refacciones use
                // precio for both, and uniformes use costo for both. Each part of the union groups
                // by idOrden, so an order gets one E row, and therefore one output row, for each
                // part that has matching lines. The inner join excludes orders with no matching
                // lines.
                query.Append("inner	join ( ");
                query.Append("select 	A.idOrden, ");
                query.Append("round(sum(A.cantidadSurtida*B.precioCompra),2) as totalPrecioCompra, ");
                query.Append("round(sum(A.cantidadSurtida*B.precioVenta),2) as totalPrecioVenta ");
                query.Append("from 	" + Common.Objetos.Tablas.PRODUCTO_ORDEN + " A ");
                query.Append("inner	join " + Common.Objetos.Tablas.PRODUCTO + " B on (A.idProducto=B.idProducto) ");
                query.Append("group	by A.idOrden ");
                query.Append("union all ");
                query.Append("select 	A.idOrden, ");
                query.Append("round(sum(A.cantidadSurtida*B.precio),2) as totalPrecioCompra, ");
                query.Append("round(sum(A.cantidadSurtida*B.precio),2) as totalPrecioVenta ");
                query.Append("from 	" + Common.Objetos.Tablas.PRODUCTO_ORDEN + " A ");
                query.Append("inner	join " + Common.Objetos.Tablas.REFACCION + " B on (A.idProducto=B.idRefaccion) ");
                query.Append("group	by A.idOrden ");
                query.Append("union all ");
                query.Append("select 	A.idOrden, ");
                query.Append("round(sum(A.cantidadSurtida*B.costo),2) as totalPrecioCompra, ");
                query.Append("round(sum(A.cantidadSurtida*B.costo),2) as totalPrecioVenta ");
                query.Append("from 	" + Common.Objetos.Tablas.PRODUCTO_ORDEN + " A ");
                query.Append("inner	join " + Common.Objetos.Tablas.UNIFORME + " B on (A.idProducto=B.idUniforme) ");
                query.Append("group	by A.idOrden ");
                query.Append(") E on (A.idOrden=E.idOrden)");
                query.Append("where A.idSucursal=@idSucursal ");

                // Enum values are cast to int and written into the SQL as literals. TODAS disables
                // the filter.
                if (!reporteDTO.orden.tipoOrden.Equals(Common.ValueObjects.TipoOrden.TODAS))
                {
                    query.Append("and A.tipoOrden=" + (int)reporteDTO.orden.tipoOrden + " ");
                }

                // A folio greater than 0 is an exact lookup, so the date range is applied only
                // when no folio is given.
                if (reporteDTO.orden.consecutivo > 0)
                {
                    query.Append("and A.consecutivo=" + reporteDTO.orden.consecutivo + " ");
                }
                else
                {
                    query.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                    if (!reporteDTO.orden.metodoSurtido.Equals(Common.ValueObjects.MetodoSurtido.TODOS))
                    {
                        query.Append("and A.metodoSurtido=" + (int)reporteDTO.orden.metodoSurtido + " ");
                    }

                    if (!reporteDTO.orden.estatus.Equals(Common.ValueObjects.EstatusOrden.TODOS))
                    {
                        query.Append("and A.estatus=" + (int)reporteDTO.orden.estatus + " ");
                    }

                    // The provider filter is applied only for purchase orders, and the branch
                    // filter only for transfer orders. Both filters are written against
                    // A.idProveedor, because that column holds either kind of id.
                    if (reporteDTO.orden.tipoOrden.Equals(Common.ValueObjects.TipoOrden.ORDEN_COMPRA) && reporteDTO.orden.proveedor.idProveedor > 0)
                    {
                        query.Append("and A.idProveedor=" + reporteDTO.orden.proveedor.idProveedor + " ");
                    }

                    if (reporteDTO.orden.tipoOrden.Equals(Common.ValueObjects.TipoOrden.ORDEN_TRASPASO) && reporteDTO.orden.sucursal.idSucursal > 0)
                    {
                        query.Append("and A.idProveedor=" + reporteDTO.orden.sucursal.idSucursal + " ");
                    }

                }
                query.Append("order by A.tipoOrden,A.consecutivo");
            }

            return query;
        }

        public StringBuilder reporteFormasPago()
        {
            StringBuilder query = new StringBuilder();
            // The document number, type and date are taken from whichever of C or D matched. The
            // other alias is NULL because of the conditional left joins below.
            query.Append("select 	(case A.elemento when 0 then C.consecutivo when 1 then D.consecutivo end) as 'Numero Elemento', ");
            query.Append("(case A.elemento when 0 then 'Ticket' when 1 then 'Remisión' end) as Elemento, ");
            query.Append("DATE_FORMAT((case A.elemento when 0 then C.fechaCreacion when 1 then D.fechaCreacion end),'%d/%m/%Y %H:%i:%s') as 'Fecha Elemento', ");
            query.Append("DATE_FORMAT(A.fecha,'%d/%m/%Y %H:%i:%s') as 'Fecha Pago', ");
            // MySQL format returns text with thousands separators and 2 decimals; for example,
            // 1234.5 becomes '1,234.50'. These columns therefore sort and compare as strings, not
            // as numbers.
            query.Append("(case A.elemento when 0 then format(sum(C.monto),2) when 1 then format(sum(D.total),2) end) as 'Monto Total Elemento', ");
            query.Append("format(A.monto,2) as 'Monto Forma Pago', ");
            query.Append("format(A.cambio,2) as Cambio, ");
            query.Append("B.descripcion as 'Forma de Pago', ");
            query.Append("A.referencia as Referencia ");
            query.Append("from " + Common.Objetos.Tablas.PAGO + " A ");
            query.Append("inner join " + Common.Objetos.Tablas.FORMA_PAGO + " B on (A.idFormaPago=B.idFormaPago) ");
            // Each left join includes the elemento test, so a payment id is matched only against
            // the table that its elemento names.
            query.Append("left join " + Common.Objetos.Tablas.TICKET + " C on (A.idElemento=C.idTicket and A.elemento = 0) ");
            query.Append("left join " + Common.Objetos.Tablas.REMISION + " D on (A.idElemento=D.idRemision and A.elemento = 1) ");
            query.Append("where DATE_FORMAT(A.fecha,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            // Payments are grouped by document and payment form, so several rows for the same
            // document and the same form produce one output line.
            query.Append("group by A.elemento,A.idElemento,A.idFormaPago ");
            return query;
        }

        public StringBuilder reporteSeguimientoEnvio()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select 	DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') AS FECHA, ");
            query.Append("B.consecutivo as '# REMISION', ");
            query.Append("B.consecutivo as 'NOTA', ");
            query.Append("A.total as IMPORTE, ");
            query.Append("A.abono as 'PAGADO', ");
            query.Append("A.restante as'POR COBRAR', ");
            // These columns are fixed text, so the sheet keeps its column layout even though the
            // query fills no data into them.
            query.Append("'' as 'CREDITO', ");
            query.Append("'' as 'ZONA', ");
            query.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as 'HORA RECEPCION DE PEDIDO', ");
            query.Append("concat(D.nombre,' ',D.apellidoPaterno,' ',D.apellidoMaterno) as CLIENTE, ");
            query.Append("'5 horas' as 'PROMESA DE ENTREGA', ");
            query.Append("concat(F.nombre,' ',F.apellidoPaterno,' ',F.apellidoMaterno) as CHOFER, ");
            query.Append("DATE_FORMAT(A.fechaCargado,'%d/%m/%Y %H:%i:%s') as 'HORA CARGA WELLARIX', ");
            query.Append("DATE_FORMAT(A.fechaEnRuta, '%d/%m/%Y %H:%i:%s') as 'HORA SALIDA WELLARIX', ");
            query.Append("DATE_FORMAT(A.fechaEntregado,'%d/%m/%Y %H:%i:%s') as 'HORA LLEGADA A LA OBRA', ");
            query.Append("A.numeroViaje as 'NUMERO VIAJE', ");
            query.Append("'' as 'HORA SALIDA DE LA OBRA', ");
            query.Append("'' as 'HORA DE LLEGADA A WELLARIX' ");
            query.Append("from " + Common.Objetos.Tablas.ENVIO + " A ");
            query.Append("inner	join " + Common.Objetos.Tablas.REMISION + " B on (A.idRemision=B.idRemision) ");
            query.Append("inner	join " + Common.Objetos.Tablas.CLIENTE + " C on (B.idCliente = C.idCliente) ");
            query.Append("inner	join " + Common.Objetos.Tablas.PERSONA + " D on (C.idPersona = D.idPersona) ");
            // The driver is joined with left joins, so shipments with no assigned driver still
            // appear. In that case CHOFER is NULL, because MySQL concat returns NULL when any
            // argument is NULL.
            query.Append("left	join " + Common.Objetos.Tablas.EMPLEADO + " E on (A.chofer = E.idEmpleado) ");
            query.Append("left 	join " + Common.Objetos.Tablas.PERSONA + " F on (E.idPersona = F.idPersona) ");
            query.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            query.Append("ORDER by 1,2,A.numeroViaje ");
            return query;
        }

        /// <summary>
        /// Lists shipments (envio) created in the date range across all branches, showing origin
        /// and destination branch and payment state. The results are ordered by origin branch, then
        /// consecutivo.
        /// </summary>
        public StringBuilder reporteFrentes()
        {
            StringBuilder query = new StringBuilder();
            // Pedido always includes the trip number. For example, abbreviation 'ABC', consecutivo
            // 42 and trip 3 give 'ABC-000042-3'.
            query.Append("select 	concat(E.abreviatura,'-',LPAD(A.consecutivo, 6, '0'), '-', A.numeroViaje) as Pedido,DATE_FORMAT(B.fechaCreacion, '%d/%m/%Y') as 'Fecha Pedido', A.total as Importe, A.abono as Pagado, A.restante as 'Por Cobrar', ");
            query.Append("(case A.tipo when 0 then 'ENVIADO' WHEN 1 THEN 'RECIBIDO' WHEN 2 THEN 'PARA COBRO' else '' end ) as Tipo, ");
            query.Append("(case A.modoEnvio when 1 then 'POR COBRAR' when 2 then 'PAGO PARCIAL' when 3 then 'PAGADO' when 4 then 'POR FIRMA' end ) as 'Modo Envio', A.fechaCreacion as 'Fecha Creacion', ");
            // The collection status applies only to tipo 2 rows: estatus 11 shows as Pagado and
            // any other estatus as Pendiente. Rows of other types get an empty value.
            query.Append("(case when (A.tipo = 2 and A.estatus=11) then 'Pagado' when (A.tipo = 2 and A.estatus<>11) then 'Pendiente' else '' end) as 'Estatus para Cobro', ");
            query.Append("E.descripcion as 'Sucursal Origen', D.descripcion as 'Sucursal Destino', ");
            query.Append("(case A.estatus when 0 then 'GUARDADO' when 0 then 'GUARDADO' when 1 then 'IMPRESO' when 2 then 'PROCESO' when 3 then 'CARGANDO' ");
            query.Append("when 4 then 'EN RUTA' when 5 then 'ENTREGADO' when 6 then 'CANCELADO' when 7 then 'BLOQUEADO' when 8 then 'CLIENTE' ");
            query.Append("when 9 then 'FRENTE' when 12 then 'ELIMINAR' when 13 then 'COTIZADO' when 14 then 'NO ENTREGADO' else '' end ) as Estatus, ");
            query.Append("(case when B.pagado = 1 then DATE_FORMAT(B.fechaPago,'%d/%m/%Y %H:%i:%s') else '' end ) as 'Fecha Pago' ");
            query.Append("from " + Common.Objetos.Tablas.ENVIO + " A ");
            query.Append("inner join " + Common.Objetos.Tablas.REMISION + " B on (A.idRemision=B.idRemision) ");
            query.Append("inner join " + Common.Objetos.Tablas.SUCURSAL + " E on (E.idSucursal=A.idSucursalOrigen) ");
            query.Append("inner	join " + Common.Objetos.Tablas.SUCURSAL + " D on (D.idSucursal=A.idSucursalDestino) ");
            // The constant true condition lets every real condition start with and.
            query.Append("where 1 = 1 ");
            query.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            query.Append("order by A.idSucursalOrigen,A.consecutivo ");
            return query;
        }

        /// <summary>
        /// Lists completed deliveries (estatus 5) in the date range, with delivery dates compared
        /// as whole days. Pedidos come from remision flows filtered on the remision's branch, and
        /// traspasos come from transfer flows filtered on the origin branch. Both halves produce
        /// the same 12 columns in the same order, because union all matches columns by position.
        /// </summary>
        public StringBuilder reportePedidosChofer()
        {
            StringBuilder query = new StringBuilder();
            // The trip number is appended only when it is greater than 1. For example, consecutivo
            // 42 gives 'P-000042' on trip 1 and 'P-000042-2' on trip 2.
            query.Append("select 	concat('P-',(case when numeroViaje>1 then concat(LPAD(B.consecutivo, 6, '0'),'-',numeroViaje) else LPAD(B.consecutivo, 6, '0') end)) as pedido, ");
            query.Append("DATE_FORMAT(A.fechaGuardado, '%d/%m/%Y') as fechaPedido, ");
            // A chofer value of '00000' is shown as CLIENTE. Otherwise the employee's full name is
            // shown in upper case.
            query.Append("upper(case when A.chofer='00000' then 'CLIENTE' else concat(D.nombre,' ', D.apellidoPaterno, ' ', D.apellidoMaterno) end) as chofer, ");
            query.Append("DATE_FORMAT(A.fechaEntregado, '%d/%m/%Y %H:%i:%s') as fechaEntrega, ");
            query.Append("A.observacionSalida, ");
            query.Append("A.observacionEntrega, ");
            query.Append("F.codigoInterno as camion, ");
            query.Append("E.descripcion as SucursalOrigen, ");
            query.Append("'Pedido' as tipo, ");
            query.Append("A.costoViaje, ");
            query.Append("A.usuarioEntregado, ");
            query.Append("concat(G.calle,', Col:',H.descripcion) as domicilio ");
            query.Append("from " + Common.Objetos.Tablas.FLUJO_REMISION + " A ");
            query.Append("inner	join " + Common.Objetos.Tablas.REMISION + " B on (A.idRemision=B.idRemision) ");
            query.Append("left	join " + Common.Objetos.Tablas.EMPLEADO + " C on (A.chofer=C.idEmpleado) ");
            query.Append("left	join " + Common.Objetos.Tablas.PERSONA + " D on (C.idPersona=D.idPersona) ");
            query.Append("inner	join " + Common.Objetos.Tablas.SUCURSAL + " E on (B.idSucursal=E.idSucursal) ");
            query.Append("inner	join " + Common.Objetos.Tablas.CAMION + " F on (A.idCamion=F.idCamion) ");
            query.Append("inner	join " + Common.Objetos.Tablas.DOMICILIO + " G on (B.idDomicilio=G.idDomicilio) ");
            query.Append("inner	join " + Common.Objetos.Tablas.COLONIA + " H on (G.idColonia=H.idColonia) ");
            // The inner joins to camion, domicilio and colonia mean that a delivery without a
            // truck or an address on file is left out.
            query.Append("where A.estatus=5 ");
            query.Append("and B.idSucursal=@idSucursal ");
            query.Append("and DATE_FORMAT(A.fechaEntregado,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            // Transfers have no customer address, so domicilio is fixed empty text to keep the
            // column count equal to the first half.
            query.Append("union all ");
            query.Append("select 	concat('T-',(case when numeroViaje>1 then concat(LPAD(B.consecutivo, 6, '0'),'-',numeroViaje) else LPAD(B.consecutivo, 6, '0') end)) as pedido, ");
            query.Append("DATE_FORMAT(A.fechaGuardado, '%d/%m/%Y') as fechaPedido, ");
            query.Append("upper(case when A.chofer='00000' then 'CLIENTE' else concat(D.nombre,' ', D.apellidoPaterno, ' ', D.apellidoMaterno) end) as chofer, ");
            query.Append("DATE_FORMAT(A.fechaEntregado, '%d/%m/%Y %H:%i:%s') as fechaEntrega, ");
            query.Append("A.observacionSalida, ");
            query.Append("A.observacionEntrega, ");
            query.Append("F.codigoInterno as camion, ");
            query.Append("E.descripcion as SucursalOrigen, ");
            query.Append("'Traspaso' as tipo, ");
            query.Append("A.costoViaje, ");
            query.Append("A.usuarioEntregado, ");
            query.Append("'' as domicilio ");
            query.Append("from flujotraspaso A  ");
            query.Append("inner join traspaso B on (A.idTraspaso=B.idTraspaso)  ");
            query.Append("left join empleado C on (A.chofer=C.idEmpleado)  ");
            query.Append("left join persona D on (C.idPersona=D.idPersona)  ");
            query.Append("inner join sucursal E on (B.idSucursalOrigen=E.idSucursal)  ");
            query.Append("inner join camion F on (A.idCamion=F.idCamion)  ");
            query.Append("where A.estatus=5 ");
            query.Append("and B.idSucursalOrigen=@idSucursal ");
            query.Append("and DATE_FORMAT(A.fechaEntregado,'%Y-%m-%d') between @fechaInicio and @fechaFin; ");
            return query;
        }

        public StringBuilder reporteFrentesChofer()
        {
            StringBuilder query = new StringBuilder();
            // Unlike pedidos, frente numbers always include the trip. For example, consecutivo 42
            // on trip 1 gives 'F-000042-1'.
            query.Append("select concat('F-',LPAD(A.consecutivo, 6, '0'), '-', A.numeroViaje) as pedido, ");
            query.Append("DATE_FORMAT(B.fechaCreacion, '%d/%m/%Y') as fechaPedido, ");
            query.Append("upper(case when A.chofer='00000' then 'CLIENTE' else concat(D.nombre,' ', D.apellidoPaterno, ' ', D.apellidoMaterno) end) as chofer, ");
            query.Append("DATE_FORMAT(A.fechaEntregado, '%d/%m/%Y %H:%i:%s') as fechaEntrega, ");
            query.Append("A.observacionesSalida as observacionSalida, ");
            query.Append("A.observacionesEntrega as observacionEntrega, ");
            query.Append("F.codigoInterno as camion, ");
            query.Append("E.descripcion as SucursalOrigen, ");
            query.Append("'Frente' as tipo, ");
            query.Append("A.costoViaje, ");
            // usuarioModificacion is reported under the name usuarioEntregado to match the pedido
            // report's column.
            query.Append("A.usuarioModificacion as usuarioEntregado, ");
            query.Append("concat(G.calle,', Col:',H.descripcion) as domicilio ");
            query.Append("from " + Common.Objetos.Tablas.ENVIO + " A ");
            query.Append("inner	join " + Common.Objetos.Tablas.REMISION + " B on (A.idRemision=B.idRemision) ");
            query.Append("left	join " + Common.Objetos.Tablas.EMPLEADO + " C on (A.chofer=C.idEmpleado) ");
            query.Append("left	join " + Common.Objetos.Tablas.PERSONA + " D on (C.idPersona=D.idPersona) ");
            query.Append("inner	join " + Common.Objetos.Tablas.SUCURSAL + " E on (E.idSucursal=A.idSucursalOrigen) ");
            query.Append("inner	join " + Common.Objetos.Tablas.CAMION + " F on (A.idCamion=F.idCamion) ");
            query.Append("inner	join " + Common.Objetos.Tablas.DOMICILIO + " G on (B.idDomicilio=G.idDomicilio) ");
            query.Append("inner	join " + Common.Objetos.Tablas.COLONIA + " H on (G.idColonia=H.idColonia) ");
            query.Append("where A.estatus=5 ");
            // This report filters on the destination branch, whereas reportePedidosChofer filters
            // on the origin.
            query.Append("and A.idSucursalDestino=@idSucursal ");
            query.Append("and DATE_FORMAT(A.fechaEntregado,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            query.Append("order by chofer; ");
            return query;
        }
    }
}
