/*
 * Builds the SQL text of inventory and sales reports and returns it in a StringBuilder without
 * running it. Table names come from Objetos.Tablas constants, and the caller must bind the named
 * parameters some queries leave in place, such as @idSucursal, @claveUbicacion and
 * @idCalendarioClasificacion. Several methods return fixed text. reporteVentas composes a union of
 * tickets, remisiones, rentas and devoluciones from the flags of a ReporteDTO, then wraps it
 * either with an invoice column or with per-user totals. The class keeps no state between calls,
 * so the methods can be called in any order.
 */
namespace Common.Querys {
    using Common.ValueObjects;
    using System;
    using System.Linq;
    using System.Text;

    public partial class ConsultaReporte {

        /// <summary>
        /// Doubles each backslash and then each single quote so the value can sit inside a
        /// single-quoted SQL literal. For example, a\'b becomes a\\''b. A null value is returned as
        /// null.
        /// </summary>
        private static string escaparTexto(string valor) {
            if (valor == null) {
                return valor;
            }

            return valor.Replace("\\", "\\\\").Replace("'", "''");
        }

        public StringBuilder reporteRecalculo() {
            StringBuilder sql = new StringBuilder();
            sql.Append("select \tA.codigoInterno as 'Codigo Interno', A.codigoBarra as 'Codigo de Barra', ");
            sql.Append("A.descripcion as 'Nombre Producto',A.precioCompra as 'Precio de Compra', ");
            sql.Append("A.precioVenta as 'Precio de Venta',B.existencia as Existencia ");
            // The subquery pairs each active product with the id of its referenced product
            // (B.idProducto). A product whose productoReferencia matches nothing gets a null id
            // here, so the outer inner join drops it.
            sql.Append("from \t(select \tdistinct B.idProducto, A.codigoInterno ,A.codigoBarra,A.descripcion,A.precioCompra,A.precioVenta ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO} A ");
            sql.Append($"left\tjoin {Objetos.Tablas.PRODUCTO} B on (A.productoReferencia=B.idProducto) ");
            sql.Append($"left\tjoin {Objetos.Tablas.PRODUCTO_SERVICIO} H on (A.idProducto=H.idProducto) ");
            sql.Append("where A.estatus=1 ");
            sql.Append("and \tH.idProductoServicio is null ");
            sql.Append($") A ");
            // Joins on the referenced product's id, so Existencia is the referenced product's
            // branch stock, not the listed product's own.
            sql.Append($"inner\tjoin {Objetos.Tablas.PRODUCTO_SUCURSAL} B on (A.idProducto=B.idProducto) ");
            sql.Append("and B.idSucursal=@idSucursal ");
            sql.Append("order by A.descripcion ");
            return sql;
        }

        /// <summary>
        /// Lists the branch's non-service products whose stock has fallen to or below the reorder
        /// point.
        /// </summary>
        public StringBuilder reporteReorden() {
            StringBuilder sql = new StringBuilder();
            sql.Append("select A.codigoInterno as 'Codigo Interno', ");
            sql.Append("A.codigoBarra as 'Codigo de Barra', ");
            sql.Append("A.descripcion as 'Nombre Producto', ");
            sql.Append("A.precioCompra as 'Precio de Compra', ");
            sql.Append("A.precioVenta as 'Precio de Venta', ");
            sql.Append("B.existencia as Existencia, ");
            sql.Append("B.reorden ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO} A ");
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO_SUCURSAL} B on (A.idproducto=B.idProducto) ");
            sql.Append($"left\tjoin {Objetos.Tablas.PRODUCTO_SERVICIO} H on (A.idProducto=H.idProducto) ");
            sql.Append("where 1=1 ");
            sql.Append("and B.idSucursal=@idSucursal ");
            // The comparison is inclusive: reorden 10 with existencia 10 is reported, while
            // existencia 11 is not.
            sql.Append("and B.reorden>=B.existencia ");
            sql.Append("and H.idProductoServicio is null ");
            sql.Append("order by A.descripcion ");
            return sql;
        }

        /// <summary>
        /// Builds the sales listing from reporteDTO.elemento.idDocumento: 1 gives tickets, 2 gives
        /// remisiones plus rentas, and 3 gives both. Unless agrupar is set, devoluciones are added
        /// and the result is wrapped with a cfdi column. When agrupar is set, the result is
        /// totalled per user. Every select in the union must produce the same columns in the same
        /// order.
        /// </summary>
        public StringBuilder reporteVentas(Objetos.ReporteDTO reporteDTO) {
            StringBuilder sql = new StringBuilder();
            // Records which document kind was built last. The devoluciones filter uses it: it ends
            // as 1 for tickets, 2 for remisiones, and 0 when both are built or when neither is.
            int idDocumento = 0;

            if (reporteDTO.elemento.idDocumento == 1 || reporteDTO.elemento.idDocumento == 3) {
                idDocumento = 1;
                sql.Append("select distinct idTicket as idElemento, ");
                sql.Append("concat('T-',lpad(consecutivo,3,'0')) as consecutivo, ");
                sql.Append("'N/A' as cliente, ");
                sql.Append("upper(atiende) as atiende, ");
                sql.Append("DATE_FORMAT(fechaCreacion,'%d/%m/%Y %H:%i:%s') as fecha, ");
                sql.Append("monto, ");
                sql.Append("numeroImpresion, ");
                sql.Append("case pagado when 0 then 'NO' else 'SI' end as pagado, ");
                sql.Append("usuarioPago, ");
                sql.Append("case estatus when 0 then 'GUARDADO' when 1 then 'CANCELADO' when 2 then 'COTIZACION' when 3 then 'PAGADO' when 4 then 'PAGADO PARCIAL' end as estatus, ");
                sql.Append("DATE_FORMAT(fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaImpresion, ");
                sql.Append("case pagado when 0 then '' else DATE_FORMAT(fechaPago,'%d/%m/%Y %H:%i:%s') end as fechaPago, ");
                // Column elemento tags the source of each row: 1 ticket, 2 remision or renta, 3
                // devolucion. The final ordering sorts on it.
                sql.Append("1 as elemento, ");
                sql.Append("consecutivo as conse, ");
                sql.Append("'' as frente, ");
                sql.Append("usuarioCreacion, ");
                sql.Append("'NO' as esExpress ");

                // Tickets have no address, so a constant fills the domicilio column. This keeps
                // the column count equal to the other selects whenever incluyeDomicilio adds that
                // column.
                if (reporteDTO.incluyeDomicilio) {
                    sql.Append(",'SUCURSAL' as domicilio ");
                }

                sql.Append($"from {Objetos.Tablas.TICKET} A ");
                // identificador is compared with the dates formatted as six-digit yyMMdd numbers.
                // The ticket range therefore covers whole days and ignores time.
                sql.Append($"where identificador between {reporteDTO.fechaInicio:yyMMdd} and {reporteDTO.fechaFin:yyMMdd} ");
                sql.Append($"and idSucursal={reporteDTO.sucursal.idSucursal} ");

                if (reporteDTO.atiende.Trim().Length > 0) {
                    // With agruparGraficaTickets, the filter matches the displayed attendant name,
                    // case-insensitively after trimming. Otherwise it matches the raw creating
                    // user.
                    if (reporteDTO.agruparGraficaTickets) {
                        sql.Append($"and upper(atiende)='{escaparTexto(reporteDTO.atiende.Trim().ToUpper())}' ");
                    }
                    else {
                        sql.Append($"and usuarioCreacion='{escaparTexto(reporteDTO.atiende)}' ");
                    }
                }
            }

            // For idDocumento 3 the ticket select is already in the builder, and the remision
            // block below is appended to it.
            if (reporteDTO.elemento.idDocumento == 3) {
                sql.Append(" union all ");
            }

            if (reporteDTO.elemento.idDocumento == 2 || reporteDTO.elemento.idDocumento == 3) {
                idDocumento = 2;
                sql.Append("select distinct A.idRemision as idElemento, ");
                // The prefix comes from tipo and the number is padded to six digits. For example,
                // tipo 2 with consecutivo 42 gives C-000042, and any unlisted tipo gives N-.
                sql.Append("concat(case A.tipo when 1 then 'R-' when 2 then 'C-' when 4 then 'L-' else 'N-' end,lpad(A.consecutivo,6,'0')) as consecutivo, ");
                sql.Append("concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
                sql.Append("upper(A.atiende) as atiende, ");
                sql.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fecha, ");
                sql.Append("A.total as monto, ");
                sql.Append("A.numeroImpresion, ");
                sql.Append("(case A.pagado when 0 then 'NO' else 'SI' end) as pagado, ");
                sql.Append("A.usuarioPago, ");

                // esPorEstatus takes the status from the workflow row D, which has its own 0 to 14
                // codes. Otherwise it uses the document's own 0 to 4 codes, the same ones used for
                // tickets.
                if (reporteDTO.esPorEstatus) {
                    sql.Append("case D.estatus when 0 then 'GUARDADO' when 1 then 'IMPRESO' when 2 then 'PROCESO' when 3 then 'CARGANDO' when 4 then 'EN_RUTA' when 5 then 'ENTREGADO' when 6 then 'CANCELADO' when 7 then 'BLOQUEADO' ");
                    sql.Append("when 8 then 'CLIENTE' when 9 then 'FRENTE' when 10 then 'POR_COBRAR' when 11 then 'PAGADO' when 12 then 'ELIMINAR' when 13 then 'COTIZADO' when 14 then 'NO_ENTREGADO' end as estatus, ");
                }
                else {
                    sql.Append("case A.estatus when 0 then 'GUARDADO' when 1 then 'CANCELADO' when 2 then 'COTIZACION' when 3 then 'PAGADO' when 4 then 'PAGADO PARCIAL' end as estatus, ");
                }

                // If impreso is 1 but no workflow row supplies fechaImpreso, the case yields null
                // and ifnull substitutes the current time. Any other impreso value gives an empty
                // string.
                sql.Append("ifnull(case A.impreso when 1 then DATE_FORMAT(D.fechaImpreso,'%d/%m/%Y %H:%i:%s') else '' end ,DATE_FORMAT(now(),'%d/%m/%Y %H:%i:%s')) as fechaImpresion, ");
                sql.Append("case A.pagado when 0 then '' else DATE_FORMAT(A.fechaPago,'%d/%m/%Y %H:%i:%s') end as fechaPago, ");
                sql.Append("2 as elemento, ");
                sql.Append("A.consecutivo as conse, ");
                // frente shows the destination branch abbreviation only when a shipment row exists
                // for the remision.
                sql.Append("(case when E.idEnvio is null then '' else F.abreviatura end) as frente, ");
                sql.Append("A.usuarioCreacion, ");
                sql.Append("(case A.envioExpress when 0 then 'NO' else 'SI' end) as esExpress ");

                if (reporteDTO.incluyeDomicilio) {
                    sql.Append(",concat(H.descripcion, ', ', I.descripcion) as domicilio ");
                }

                sql.Append($"from {Objetos.Tablas.REMISION} A ");
                sql.Append($"inner join {Objetos.Tablas.CLIENTE} B on (A.idCliente=B.idCliente) ");
                sql.Append($"inner join {Objetos.Tablas.PERSONA} C on (B.idPersona=C.idPersona) ");
                sql.Append($"left join {Objetos.Tablas.FLUJO_REMISION} D on (A.idRemision=D.idRemision) ");
                sql.Append($"left join {Objetos.Tablas.ENVIO} E on (A.idRemision=E.idRemision) ");
                sql.Append($"left join {Objetos.Tablas.SUCURSAL} F on (E.idSucursalDestino=F.idSucursal) ");

                // These are inner joins, so when the address is requested, remisiones without a
                // matching domicilio, colonia and municipio drop out of the report.
                if (reporteDTO.incluyeDomicilio) {
                    sql.Append($"inner join {Objetos.Tablas.DOMICILIO} G on (A.idDomicilio=G.idDomicilio) ");
                    sql.Append($"inner join {Objetos.Tablas.COLONIA} H on (G.idColonia=H.idColonia) ");
                    sql.Append($"inner join {Objetos.Tablas.MUNICIPIO} I on (H.idMunicipio=I.idMunicipio) ");
                }

                sql.Append("where 1=1 ");

                // A positive consecutivo replaces the date range only when idDocumento is exactly
                // 2. With idDocumento 3 the date range still applies.
                if (reporteDTO.consecutivo > 0 && reporteDTO.elemento.idDocumento == 2) {
                    sql.Append($"and A.consecutivo={reporteDTO.consecutivo} ");
                }
                else {
                    if (reporteDTO.agrupar) {
                        sql.Append($"and (DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between '{reporteDTO.fechaInicio:yyyy-MM-dd}' and '{reporteDTO.fechaFin:yyyy-MM-dd}') ");
                    }
                    else {
                        // Without agrupar, a remision also counts if it was printed within the
                        // range. Because D is a left join, a remision with no workflow row is
                        // judged on its creation date alone.
                        sql.Append($"and (DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between '{reporteDTO.fechaInicio:yyyy-MM-dd}' and '{reporteDTO.fechaFin:yyyy-MM-dd}' or DATE_FORMAT(D.fechaImpreso,'%Y-%m-%d') between '{reporteDTO.fechaInicio:yyyy-MM-dd}' and '{reporteDTO.fechaFin:yyyy-MM-dd}') ");
                    }
                }

                if (reporteDTO.esExpress) {
                    sql.Append("and A.envioExpress = 1 ");
                }

                sql.Append("and A.consecutivo > 0 ");

                if (reporteDTO.atiende.Trim().Length > 0) {
                    sql.Append($"and A.usuarioCreacion='{escaparTexto(reporteDTO.atiende)}' ");
                }

                // Rentas always follow remisiones with the same column shape, tagged as elemento 2
                // and prefixed A-. They have no frente.
                sql.Append(" union all ");
                sql.Append("select \tdistinct A.idRenta as idElemento, ");
                sql.Append("concat('A-',lpad(A.consecutivo,6,'0')) as consecutivo, ");
                sql.Append("concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as cliente, ");
                sql.Append("upper(A.atiende) as atiende, ");
                sql.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fecha, ");
                sql.Append("A.total as monto, A.numeroImpresion, (case A.pagado when 0 then 'NO' else 'SI' end) as pagado, ");
                sql.Append("A.usuarioPago, ");
                sql.Append("case A.estatus when 0 then 'GUARDADO' when 1 then 'CANCELADO' when 2 then 'COTIZACION' when 3 then 'PAGADO' when 4 then 'PAGADO PARCIAL' end as estatus, ");
                sql.Append("ifnull(case A.impreso when 1 then DATE_FORMAT(D.fechaImpreso,'%d/%m/%Y %H:%i:%s') else '' end ,DATE_FORMAT(now(),'%d/%m/%Y %H:%i:%s')) as fechaImpresion, ");
                sql.Append("case A.pagado when 0 then '' else DATE_FORMAT(A.fechaPago,'%d/%m/%Y %H:%i:%s') end as fechaPago, 2 as elemento, ");
                sql.Append("A.consecutivo as conse, '' as frente, ");
                sql.Append("A.usuarioCreacion, (case A.envioExpress when 0 then 'NO' else 'SI' end) as esExpress ");

                if (reporteDTO.incluyeDomicilio) {
                    sql.Append(",concat(H.descripcion, ', ', I.descripcion) as domicilio ");
                }

                sql.Append($"from {Objetos.Tablas.RENTA} A ");
                sql.Append($"inner join {Objetos.Tablas.CLIENTE} B on (A.idCliente=B.idCliente) ");
                sql.Append($"inner join {Objetos.Tablas.PERSONA} C on (B.idPersona=C.idPersona) ");
                // Rental workflow rows are looked up in FLUJO_REMISION by matching idRenta against
                // idRemision.
                sql.Append($"left join {Objetos.Tablas.FLUJO_REMISION} D on (A.idRenta=D.idRemision) ");

                if (reporteDTO.incluyeDomicilio) {
                    sql.Append($"inner join {Objetos.Tablas.DOMICILIO} G on (A.idDomicilio=G.idDomicilio) ");
                    sql.Append($"inner join {Objetos.Tablas.COLONIA} H on (G.idColonia=H.idColonia) ");
                    sql.Append($"inner join {Objetos.Tablas.MUNICIPIO} I on (H.idMunicipio=I.idMunicipio) ");
                }

                sql.Append("where 1=1 ");

                if (reporteDTO.consecutivo > 0 && reporteDTO.elemento.idDocumento == 2) {
                    sql.Append($"and A.consecutivo={reporteDTO.consecutivo} ");
                }
                else {
                    if (reporteDTO.agrupar) {
                        sql.Append($"and (DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between '{reporteDTO.fechaInicio:yyyy-MM-dd}' and '{reporteDTO.fechaFin:yyyy-MM-dd}') ");
                    }
                    else {
                        sql.Append($"and (DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between '{reporteDTO.fechaInicio:yyyy-MM-dd}' and '{reporteDTO.fechaFin:yyyy-MM-dd}' or DATE_FORMAT(D.fechaImpreso,'%Y-%m-%d') between '{reporteDTO.fechaInicio:yyyy-MM-dd}' and '{reporteDTO.fechaFin:yyyy-MM-dd}') ");
                    }
                }

                sql.Append("and A.consecutivo > 0 ");

                if (reporteDTO.atiende.Trim().Length > 0) {
                    sql.Append($"and A.usuarioCreacion='{escaparTexto(reporteDTO.atiende)}' ");
                }
            }

            // When both kinds were built, the reset to 0 leaves devoluciones unfiltered by element
            // type.
            if (reporteDTO.elemento.idDocumento == 3) {
                idDocumento = 0;
            }

            // Devoluciones are added only to the detailed listing, never to the grouped totals.
            // They are tagged elemento 3 and their status is always DEVUELTO.
            if (!reporteDTO.agrupar) {
                sql.Append(" union all ");
                sql.Append("select distinct A.idElemento, concat('D-',lpad(consecutivo,3,'0')) as consecutivo, 'N/A' as cliente, ");
                // atiende is rewritten to describe the returned document. For example, a return of
                // remision 15 shows the attendant followed by DEV[REMISION 15-dd/mm/yyyy].
                sql.Append("concat(upper(A.atiende),' - DEV[', (case elemento when 1 then 'TICKET' when 2 then 'REMISION' when 3 then 'FRENTE' when 4 then 'LIBRE' else '-' end ),' ',consecutivoElemento,'-',DATE_FORMAT(fechaElemento,'%d/%m/%Y'),']' ) as atiende, DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fecha, A.monto, 1 as numeroImpresion, ");
                sql.Append("'N/A' as pagado, 'N/A' as usuarioPago, 'DEVUELTO' as estatus, '' as fechaImpresion, '' as fechaPago, ");
                sql.Append("3 as elemento, ");
                sql.Append("A.consecutivo as conse, ");
                sql.Append("'' as frente, ");
                sql.Append("A.usuarioCreacion, ");
                sql.Append("'NO' as esExpress ");

                if (reporteDTO.incluyeDomicilio) {
                    sql.Append(",'SUCURSAL' as domicilio ");
                }

                sql.Append($"from {Objetos.Tablas.DEVOLUCION} A ");
                sql.Append("where 1=1 ");
                sql.Append($"and (DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between '{reporteDTO.fechaInicio:yyyy-MM-dd}' and '{reporteDTO.fechaFin:yyyy-MM-dd}' ) ");

                // The devoluciones filter uses the remembered document kind. Kind 2 keeps element
                // types 2 and 3, and kind 1 keeps 1 and 4.
                if (idDocumento > 0) {
                    // For branch id 100020, devoluciones are kept only for a ticket-only report.
                    // Any other kind adds 1 = 0, which returns no devolucion rows.
                    if (reporteDTO.sucursal.idSucursal == 100020) {
                        if (idDocumento != 1) {
                            sql.Append("and 1 = 0 ");
                        }
                    }
                    else {
                        if (idDocumento == 2) {
                            sql.Append($"and elemento in ({idDocumento},3) ");
                        }
                        else {
                            sql.Append($"and elemento in ({idDocumento},4) ");
                        }
                    }
                }
            }

            // This filter attaches to whichever select was appended last. Without agrupar that is
            // the devoluciones select; with agrupar it is the renta select, or the ticket select
            // when only tickets were built.
            if (reporteDTO.atiende.Trim().Length > 0) {
                if (reporteDTO.agruparGraficaTickets) {
                    sql.Append($"and upper(A.atiende)='{escaparTexto(reporteDTO.atiende.Trim().ToUpper())}' ");
                }
                else {
                    sql.Append($"and A.usuarioCreacion='{escaparTexto(reporteDTO.atiende)}' ");
                }
            }

            // Wraps the whole union so each row gets cfdi = SI when a CONTPAQI document with a
            // non-null timbrado matches its idElemento. Otherwise cfdi is NO.
            if (!reporteDTO.agrupar) {
                sql.Insert(0, "select A.*, case when B.timbrado is null then 'NO' else 'SI' end as cfdi from ( ");
                sql.Append(") A ");
                sql.Append("left join ( ");
                // ifnull maps a consolidated invoice back to each element it covers through
                // CFDI_ELEMENTO_FACTURA. Documents that are not consolidated match on their own
                // idElemento.
                sql.Append("select distinct ifnull(B.idElemento,A.idElemento) as idElemento, A.timbrado ");
                sql.Append($"from \t{Objetos.Tablas.CONTPAQI_DOCUMENTO} A ");
                sql.Append($"left\tjoin {Objetos.Tablas.CFDI_ELEMENTO_FACTURA} B on (A.idElemento=B.idElementoConsolidado) ");
                sql.Append("where 1=1 ");
                sql.Append(") B on (A.idElemento=B.idElemento) ");
                // Columns are ordered by position: 13 is elemento and 14 is conse. Tickets come
                // first, then remisiones and rentas, then devoluciones, each with the newest
                // consecutive number first.
                sql.Append("order by 13 asc,14 desc ");
            }

            // The grouped form sums monto and counts rows per user. It collapses every status
            // except CANCELADO into PAGADO, and order by 2 puts the largest amount first.
            if (reporteDTO.agrupar) {
                if (reporteDTO.elemento.idDocumento == 1 && reporteDTO.agruparGraficaTickets) {
                    // For a ticket-only chart, rows are grouped by the displayed attendant name.
                    // That name is returned under the usuarioCreacion alias so both forms share
                    // column names.
                    sql.Insert(0, "select A.atiende as usuarioCreacion,sum(monto) as monto, (case A.estatus when 'CANCELADO' then A.estatus else 'PAGADO' end ) as estatus, count(0) as cuantos from ( ");
                    sql.Append(") A group by A.atiende, (case A.estatus when 'CANCELADO' then A.estatus else 'PAGADO' end ) order by 2 desc");
                }
                else {
                    sql.Insert(0, "select A.usuarioCreacion,sum(monto) as monto, (case A.estatus when 'CANCELADO' then A.estatus else 'PAGADO' end ) as estatus, count(0) as cuantos from ( ");
                    sql.Append(") A group by A.usuarioCreacion, (case A.estatus when 'CANCELADO' then A.estatus else 'PAGADO' end ) order by 2 desc");
                }
            }

            return sql;
        }

        public StringBuilder reporteCalendarioConteo(TipoReporte tipoReporte, bool muestraExistencia, bool mostrarProductosReferenciados, string claveUbicacion) {
            string[] ubicacion = claveUbicacion.Split('-');
            StringBuilder sql = new StringBuilder();
            sql.Append("select A.codigoInterno as 'CODIGO', ");
            sql.Append("A.descripcion as 'PRODUCTOS', ");

            // Without existencia, the sheet offers two blank count columns. With it, the sheet
            // offers one blank physical column next to the system stock truncated to two decimals.
            if (!muestraExistencia) {
                sql.Append("'' as 'PRIMER CONTEO', ");
            }

            if (!muestraExistencia) {
                sql.Append("'' as 'SEGUNDO CONTEO', ");
            }

            if (muestraExistencia) {
                sql.Append("'' as 'FISICO', ");
                sql.Append("truncate(B.existencia,2) as 'SISTEMA',");
            }

            sql.Append("'' as 'TRANSITO', ");
            sql.Append("'' as 'DIFERENCIA', ");
            sql.Append("'' as 'CAUSA DE LA DIFERENCIA', ");
            sql.Append("C.descripcion UBICACION ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO} A ");
            // Stock and location come from the branch row of the product each item references.
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO_SUCURSAL} B on (A.productoReferencia=B.idProducto) ");

            sql.Append($"inner join {Objetos.Tablas.UBICACION} C on (C.idUbicacion=B.idUbicacion) ");

            // This limits the sheet to products that some active product names as its
            // productoReferencia.
            if (mostrarProductosReferenciados) {
                StringBuilder sqlProducto = new StringBuilder();
                sqlProducto.Append("select productoReferencia as idProducto ");
                sqlProducto.Append($"from {Objetos.Tablas.PRODUCTO} A ");
                sqlProducto.Append("where A.estatus=1 ");

                sql.Append($"inner join ({sqlProducto}) D on (D.idProducto=A.idProducto) ");
            }

            sql.Append("where 1=1 ");
            sql.Append("and B.idSucursal=@idSucursal ");

            // The exact values A or B select a classification instead of a location key.
            if (claveUbicacion == "A" || claveUbicacion == "B") {
                sql.Append($"and B.clasificacion='{claveUbicacion}' ");
            }
            else {
                if (ubicacion.Length == 4) {
                    // A four-part key drops its last part and becomes a prefix match. For example,
                    // Z-1-2-3 matches every location key starting with Z-1-2.
                    sql.Append($"and C.claveUbicacion like '{escaparTexto(string.Join("-", ubicacion.Take(ubicacion.Length - 1).ToArray()))}%' ");
                }
                else {
                    // Any other key must equal the @claveUbicacion parameter exactly.
                    sql.Append("and C.claveUbicacion=@claveUbicacion ");
                }
            }

            sql.Append("and A.estatus=1 ");
            sql.Append("order by C.descripcion, A.descripcion ");

            return sql;
        }

        /// <summary>
        /// Lists the branch's active, non-service products with supplier, location, family and
        /// subfamily. Because these are inner joins, a product missing any of them is left out.
        /// </summary>
        public StringBuilder reporteProductos(long idUbicacion) {
            StringBuilder sql = new StringBuilder();
            sql.Append("select A.codigoInterno,A.codigoBarra,A.descripcion,A.descripcion2,A.precioVenta,A.precioCompra,A.codigoCompuesto, ");
            sql.Append("A.codigoFiscal,B.reorden,B.existencia,E.descripcion as ubicacion,B.clasificacion, ");
            sql.Append("concat(D.nombre,' ',D.apellidoPaterno,' ',D.apellidoMaterno) as proveedor, ");
            sql.Append("F.descripcion as Familia, ");
            sql.Append("G.descripcion as SubFamilia ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO} A ");
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO_SUCURSAL} B on (A.idProducto=B.idProducto) ");
            sql.Append($"inner join {Objetos.Tablas.PROVEEDOR} C on (A.idProveedor=C.idProveedor) ");
            sql.Append($"inner join {Objetos.Tablas.PERSONA} D on (C.idPersona=D.idPersona) ");
            sql.Append($"inner join {Objetos.Tablas.UBICACION} E on (B.idUbicacion=E.idUbicacion) ");
            sql.Append($"inner join {Objetos.Tablas.LINEA} F on (A.idLinea=F.IdLinea) ");
            sql.Append($"inner join {Objetos.Tablas.SUBLINEA} G on (A.idSubLinea=G.idSubLinea) ");
            sql.Append($"left\tjoin {Objetos.Tablas.PRODUCTO_SERVICIO} H on (B.idProducto=H.idProducto) ");
            sql.Append("where 1=1 ");
            sql.Append("and B.idSucursal=@idSucursal ");
            sql.Append("and B.estatus=1 ");
            sql.Append("and A.estatus=1 ");
            sql.Append("and H.idProductoServicio is null ");

            // A positive idUbicacion limits the list to that location. Zero or a negative value
            // lists every location.
            if (idUbicacion > 0) {
                sql.Append($"and B.idUbicacion={idUbicacion} ");
            }

            sql.Append("order by A.descripcion ");

            return sql;
        }

        public StringBuilder reporteProductoAyB() {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select B.codigoInterno as Codigo, ");
            sql.Append("B.descripcion as Nombre, ");
            sql.Append("C.descripcion as UnidadCompra, ");
            sql.Append("A.montoVendido as Ventas, ");
            sql.Append("A.cantidadVendida, ");
            sql.Append("A.porcentaje as 'porcentaje', ");
            sql.Append("A.sumaPorcentaje as 'porcentajeAcumulado', ");
            sql.Append("A.clasificacion as 'Clasificacion', ");
            sql.Append("B.precioVenta as 'PrecioUnitario', ");
            sql.Append("D.descripcion as Familia ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO_CLASIFICACION} A ");
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO} B on (A.idProducto=B.idProducto) ");
            sql.Append($"inner join {Objetos.Tablas.UNIDAD_COMPRA} C on (B.idUnidadCompra=C.idUnidadCompra) ");
            sql.Append($"inner\tjoin {Objetos.Tablas.LINEA} D on (B.idLinea=D.idLinea) ");
            sql.Append("where A.idCalendarioClasificacion=@idCalendarioClasificacion ");
            sql.Append("and B.estatus=1 ");
            sql.Append("and A.idSucursal=@idSucursal ");
            // The second select names its tables directly and uses left joins with is-null checks
            // to keep only products absent from the calendar and from productoservicio.
            sql.Append("union all ");
            sql.Append("select \tA.codigoInterno as Codigo, A.descripcion as Nombre, E.descripcion as UnidadCompra, 0 as Ventas, 0 as cantidadVendida, 0 as porcentaje, 0 as porcentajeAcumulado, 'C' as clasificacion, A.precioVenta as PrecioUnitario,F.descripcion as Familia ");
            sql.Append("from \tproducto A ");
            sql.Append("inner\tjoin productosucursal B on (A.idProducto=B.idProducto and B.idSucursal=@idSucursal) ");
            sql.Append("left \tjoin (select idProducto from productoclasificacion where idCalendarioClasificacion=@idCalendarioClasificacion) C on (A.idProducto=C.idProducto) ");
            sql.Append("left \tjoin productoservicio D on (A.idProducto=D.idProducto) ");
            sql.Append("inner \tjoin unidadcompra E on (A.idUnidadCompra=E.idUnidadCompra) ");
            sql.Append("inner\tjoin linea F on (A.idLinea=F.idLinea) ");
            sql.Append("where \tC.idProducto is null ");
            sql.Append("and \tD.idProducto is null ");
            sql.Append("and \tA.estatus=1 ");
            // Sorting by clasificacion groups classes A, B and C, each ordered by descending share
            // of sales.
            sql.Append("order \tby clasificacion,porcentaje desc ");

            return sql;
        }

        /// <summary>
        /// Reports the stock policy of each product classified in a calendar, next to its sales
        /// figures.
        /// </summary>
        public StringBuilder reporteMaximosMinimos() {
            StringBuilder sql = new StringBuilder();
            sql.Append("select \tB.codigoInterno as 'CODIGO', ");
            sql.Append("B.descripcion as 'DESCRIPCION DEL PRODUCTO', ");
            sql.Append("D.descripcion as 'U.C', ");
            sql.Append("restriccionCompra as 'RESTRICCION DE COMPRA', ");
            sql.Append("A.cantidadVendida as 'VENTAS EN UNIDADES DE LOS ULTIMOS 6 MESES', ");
            sql.Append("truncate(A.porcentaje,3) as '% ', ");
            sql.Append("A.clasificacion as 'CLASIFICACION', ");
            // The daily average divides units sold by the days between the calendar's start and
            // end. For example, 180 units over 90 days gives 2.00.
            sql.Append("truncate(A.cantidadVendida/datediff(C.fechaFinal,C.fechaInicial),2) as 'PROM VENTA DIARIA (U.C.)', ");
            sql.Append("B.diasEntregaProveedor as 'DIAS DE ENTREGA DEL PROVEEDOR', ");
            sql.Append("B.diasSeguridad as 'DIAS DE SEGURIDAD', ");
            sql.Append("B.cicloRevision as 'CICLO DE REVISION', ");
            sql.Append("truncate(B.minimo,3) as 'INVENTARIO MINIMO', ");
            sql.Append("truncate(B.maximo,3) as 'INVENTARIO MAXIMO' ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO_CLASIFICACION} A ");
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO} B on (A.idProducto=B.idProducto) ");
            sql.Append($"inner join {Objetos.Tablas.CALENDARIO_CLASIFICACION} C on (A.idCalendarioClasificacion=C.idCalendarioClasificacion) ");
            sql.Append($"inner join {Objetos.Tablas.UNIDAD_COMPRA} D on (B.idUnidadCompra=D.idUnidadCompra) ");
            sql.Append("where A.idCalendarioClasificacion=@idCalendarioClasificacion ");
            sql.Append("and B.estatus=1 ");
            sql.Append("and A.idSucursal=@idSucursal ");

            return sql;
        }

        /// <summary>
        /// Pairs each active product stocked in the branch with the product it references. Because
        /// B.estatus=1 sits in the join condition, inactive branch rows drop out.
        /// </summary>
        public StringBuilder reporteReferenciados() {
            StringBuilder sql = new StringBuilder();
            sql.Append("select \tA.codigoInterno,A.descripcion,A.cantidadVenta,C.codigoInterno as codigoReferencia, ");
            sql.Append("C.descripcion as descripcionReferencia,C.cantidadVenta as cantidadVentaReferencia ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO} A ");
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO_SUCURSAL} B on (A.idProducto=B.idProducto) ");
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO} C on (A.productoreferencia=C.idProducto and B.estatus=1) ");
            sql.Append("where B.idSucursal=@idSucursal ");
            sql.Append("and A.estatus=1 ");
            sql.Append("order by A.descripcion ");

            return sql;
        }

        /// <summary>
        /// Adds up inventory value per location key, limited to products that some active product
        /// references.
        /// </summary>
        public StringBuilder reporteValorInventario(long idUbicacion) {
            StringBuilder sql = new StringBuilder();
            // Value is existencia times precioCompra taken from the product table, not the branch
            // row. format returns it as text with two decimals.
            sql.Append("select D.claveUbicacion as Zona,format(sum((A.existencia*A.precioCompra)),2) as ValorInventario ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO} A ");
            sql.Append($"inner join {Objetos.Tablas.PRODUCTO_SUCURSAL} B on (A.idProducto=B.idProducto) ");
            sql.Append($"inner join (select distinct productoReferencia as idProductoReferencia ");
            sql.Append($"from {Objetos.Tablas.PRODUCTO} A ");
            sql.Append("where A.estatus=1) C on (A.idProducto=C.idProductoReferencia) ");
            sql.Append($"inner join {Objetos.Tablas.UBICACION} D on (D.idUbicacion=B.idUbicacion) ");
            sql.Append("where 1=1 ");
            sql.Append("and A.estatus=1 ");
            sql.Append("and B.idSucursal=@idSucursal ");

            if (idUbicacion > 0) {
                sql.Append($"and B.idUbicacion={idUbicacion} ");
            }
            else {
                // With no location given, this condition keeps every row whose idUbicacion is not
                // null.
                sql.Append("and B.idUbicacion=B.idUbicacion ");
            }

            sql.Append("group by D.claveUbicacion ");
            sql.Append("order by D.claveUbicacion,A.descripcion ");
            return sql;
        }
    }
}
