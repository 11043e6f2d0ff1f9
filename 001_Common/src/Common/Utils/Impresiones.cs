/*
 * Turns sales, transfer, order, rental and report data into DataSet objects of named tables and
 * columns that a printing layer can bind to, one static method per printed document or report.
 * Most methods build a one-row header table (company header from
 * UsuarioLoginCache.impresionSucursal or a passed ImpresionSucursal, folios, dates, labels) and
 * then a detail table with one row per line item. Several detail builders also assign page groups
 * through the shared Mensajes.numeroFilasPorPagina value and write that group back onto the
 * caller's entity objects. The report builders read already-loaded DataTables or grid rows and
 * derive totals, page classifiers and date-range titles from them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using Common.Objetos;
using Common.Cache;
using System.Linq;
using System.Windows.Forms;

namespace Common.Utils
{
    /// <summary>
    /// Holds no fields, so each call builds its DataSet only from its arguments and the static
    /// caches it reads.
    /// </summary>
    public static class Impresiones
    {
        /// <summary>
        /// Builds the "ImpresionTraspaso" DataSet for a product or workshop transfer. The header
        /// row's title depends on traspaso.tipo, and the detail rows copy each ProductoTraspaso.
        /// While traspaso.impreso is false, the page-group loop also writes agrupadorPagina onto
        /// the items, so the caller's objects are changed by this call.
        /// </summary>
        public static DataSet informacionTraspaso(Traspaso traspaso, Sucursal sucursal, string sucursalDestino,string direccionSucursalDestino, bool vieneDeViajes, string textoPaginado, string leyenda = "", string peso = "")
        {
            // The DataSet, table and column names below are the names a consumer sees. The
            // TraspasoUniforme overload repeats them exactly, so one layout can be fed from either
            // method.
            DataSet dataSet = new DataSet("ImpresionTraspaso");
            DataTable dataTableTraspaso = new DataTable("dataTableDatosTraspaso");
            dataTableTraspaso.Columns.Add("tituloEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("subTituloEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("direccionEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("municipioEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("rfcEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("folio", typeof(string));
            dataTableTraspaso.Columns.Add("folio2", typeof(string));
            dataTableTraspaso.Columns.Add("telefono", typeof(string));
            dataTableTraspaso.Columns.Add("direccion", typeof(string));
            dataTableTraspaso.Columns.Add("fecha", typeof(string));
            dataTableTraspaso.Columns.Add("hora", typeof(string));
            dataTableTraspaso.Columns.Add("fechaEntrega", typeof(string));
            dataTableTraspaso.Columns.Add("leyendaEstatus", typeof(string));
            dataTableTraspaso.Columns.Add("sucursalDestino", typeof(string));
            dataTableTraspaso.Columns.Add("rfcSucursalDestino", typeof(string));
            dataTableTraspaso.Columns.Add("total", typeof(double));
            dataTableTraspaso.Columns.Add("sucursalOrigen", typeof(string));
            dataTableTraspaso.Columns.Add("atendio", typeof(string));
            dataTableTraspaso.Columns.Add("ordenTraspaso", typeof(string));
            dataTableTraspaso.Columns.Add("vieneDeViajes", typeof(string));
            dataTableTraspaso.Columns.Add("textoPaginado", typeof(string));
            dataTableTraspaso.Columns.Add("leyenda", typeof(string));
            dataTableTraspaso.Columns.Add("peso", typeof(string));
            dataTableTraspaso.Columns.Add("tituloTraspaso", typeof(string));
            // Values are positional and must follow the column order above. For consecutivo 42 and
            // numeroImpresion 3, folio becomes "00042-3" and folio2 becomes "T-00042". The weight
            // text is always prefixed with "Peso aprox.: ", even when peso is empty.
            dataTableTraspaso.Rows.Add(
               UsuarioLoginCache.impresionSucursal.titulo,
               UsuarioLoginCache.impresionSucursal.subTitulo,
               UsuarioLoginCache.impresionSucursal.direccion,
               UsuarioLoginCache.impresionSucursal.municipio,
               UsuarioLoginCache.impresionSucursal.rfc,
               traspaso.consecutivo.ToString("00000") + "-" + traspaso.numeroImpresion,
               "T-" + traspaso.consecutivo.ToString("00000"),
               sucursal.telefono,
               direccionSucursalDestino,
               traspaso.fechaCreacion.ToShortDateString(),
               traspaso.fechaCreacion.ToShortTimeString(),
               traspaso.fechaEntrega.ToShortDateString(),
               "leyendaEstatus",
               sucursalDestino,
               sucursal.rfc,
               traspaso.total,
               traspaso.sucursalOrigen.descripcion,
               traspaso.atendio,
               traspaso.numeroOrden,
               vieneDeViajes ? "1" : "0",
               textoPaginado,
               leyenda,
               "Peso aprox.: " + peso,
               traspaso.tipo == TipoTraspaso.PRODUCTOS_INTERSUCURSAL ? "Traspaso de Productos Intersucursal" : "Traspaso Taller"
           );

            // The detail schema matches the one in the uniform overload, so the same report
            // section can show either kind of item.
            DataTable dataTableProductoTraspaso = new DataTable("dataTableProductosTraspaso");
            dataTableProductoTraspaso.Columns.Add("idProductoTraspaso", typeof(int));
            dataTableProductoTraspaso.Columns.Add("idTraspaso", typeof(long));
            dataTableProductoTraspaso.Columns.Add("idProducto", typeof(long));
            dataTableProductoTraspaso.Columns.Add("cantidad", typeof(double));
            dataTableProductoTraspaso.Columns.Add("precio", typeof(double));
            dataTableProductoTraspaso.Columns.Add("importe", typeof(double));
            dataTableProductoTraspaso.Columns.Add("iva", typeof(double));
            dataTableProductoTraspaso.Columns.Add("subtotal", typeof(double));
            dataTableProductoTraspaso.Columns.Add("descuento", typeof(double));
            dataTableProductoTraspaso.Columns.Add("total", typeof(double));
            dataTableProductoTraspaso.Columns.Add("idSucursal", typeof(long));
            dataTableProductoTraspaso.Columns.Add("codigoInterno", typeof(string));
            dataTableProductoTraspaso.Columns.Add("descripcion", typeof(string));
            dataTableProductoTraspaso.Columns.Add("agrupadorPagina", typeof(int));
            dataTableProductoTraspaso.Columns.Add("productoReferencia", typeof(long));
            dataTableProductoTraspaso.Columns.Add("cantidadVenta", typeof(double));

            // agrupador is the current page group and contador is the 1-based position inside it.
            // Both start at 1, so the first item lands in group 1.
            int agrupador = 1;
            int contador = 1;
            foreach (ProductoTraspaso pt in traspaso.productosTraspaso)
            {
                if (!traspaso.impreso)
                {
                    // A new group starts when contador reaches numeroFilasPorPagina, before the
                    // item is assigned. With 3 rows per page, items 1–2 get group 1, item 3 resets
                    // the count and gets group 2, item 4 stays in group 2, and item 5 opens group
                    // 3. Each group therefore holds numeroFilasPorPagina - 1 items.
                    if ((Mensajes.numeroFilasPorPagina - contador) == 0)
                    {
                        contador = 1;
                        agrupador++;
                    }
                    // This runs only for a transfer not yet printed. For a printed one, the row
                    // carries whatever agrupadorPagina the item already holds, so reprints keep
                    // their original page split.
                    pt.agrupadorPagina = agrupador;
                }

                dataTableProductoTraspaso.Rows.Add(
                    pt.idProductoTraspaso,
                    pt.idTraspaso,
                    pt.idProducto,
                    pt.cantidad,
                    pt.precio,
                    pt.importe,
                    pt.iva,
                    pt.subtotal,
                    pt.descuento,
                    pt.total,
                    pt.idSucursal,
                    pt.codigoInterno,
                    pt.descripcion,
                    pt.agrupadorPagina,
                    pt.productoReferencia,
                    pt.cantidadVenta
                );
                // contador advances for every item. It only matters while impreso is false,
                // because that is the only branch that reads it.
                contador++;
            }

            // The header table is added first and the detail table second, so index-based access
            // sees the header at position 0.
            dataSet.Tables.Add(dataTableTraspaso);
            dataSet.Tables.Add(dataTableProductoTraspaso);
            return dataSet;
        }
        /// <summary>
        /// Uniform-transfer version of the method above. It has the same header columns and folio
        /// formats, but the title is fixed to "Traspaso de Uniformes" and the weight column is left
        /// blank. UniformeTraspaso fields are mapped onto the shared product column names.
        /// </summary>
        public static DataSet informacionTraspaso(TraspasoUniforme traspaso, Sucursal sucursal, string sucursalDestino, string direccionSucursalDestino, bool vieneDeViajes, string textoPaginado, string leyenda = "", string peso = "")
        {
            DataSet dataSet = new DataSet("ImpresionTraspaso");
            DataTable dataTableTraspaso = new DataTable("dataTableDatosTraspaso");
            dataTableTraspaso.Columns.Add("tituloEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("subTituloEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("direccionEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("municipioEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("rfcEmpresa", typeof(string));
            dataTableTraspaso.Columns.Add("folio", typeof(string));
            dataTableTraspaso.Columns.Add("folio2", typeof(string));
            dataTableTraspaso.Columns.Add("telefono", typeof(string));
            dataTableTraspaso.Columns.Add("direccion", typeof(string));
            dataTableTraspaso.Columns.Add("fecha", typeof(string));
            dataTableTraspaso.Columns.Add("hora", typeof(string));
            dataTableTraspaso.Columns.Add("fechaEntrega", typeof(string));
            dataTableTraspaso.Columns.Add("leyendaEstatus", typeof(string));
            dataTableTraspaso.Columns.Add("sucursalDestino", typeof(string));
            dataTableTraspaso.Columns.Add("rfcSucursalDestino", typeof(string));
            dataTableTraspaso.Columns.Add("total", typeof(double));
            dataTableTraspaso.Columns.Add("sucursalOrigen", typeof(string));
            dataTableTraspaso.Columns.Add("atendio", typeof(string));
            dataTableTraspaso.Columns.Add("ordenTraspaso", typeof(string));
            dataTableTraspaso.Columns.Add("vieneDeViajes", typeof(string));
            dataTableTraspaso.Columns.Add("textoPaginado", typeof(string));
            dataTableTraspaso.Columns.Add("leyenda", typeof(string));
            dataTableTraspaso.Columns.Add("peso", typeof(string));
            dataTableTraspaso.Columns.Add("tituloTraspaso", typeof(string));
            // The peso parameter is accepted but not printed here: the peso column receives an
            // empty string, unlike the product overload.
            dataTableTraspaso.Rows.Add(
               UsuarioLoginCache.impresionSucursal.titulo,
               UsuarioLoginCache.impresionSucursal.subTitulo,
               UsuarioLoginCache.impresionSucursal.direccion,
               UsuarioLoginCache.impresionSucursal.municipio,
               UsuarioLoginCache.impresionSucursal.rfc,
               traspaso.consecutivo.ToString("00000") + "-" + traspaso.numeroImpresion,
               "T-" + traspaso.consecutivo.ToString("00000"),
               sucursal.telefono,
               direccionSucursalDestino,
               traspaso.fechaCreacion.ToShortDateString(),
               traspaso.fechaCreacion.ToShortTimeString(),
               traspaso.fechaEntrega.ToShortDateString(),
               "leyendaEstatus",
               sucursalDestino,
               sucursal.rfc,
               traspaso.total,
               traspaso.sucursalOrigen.descripcion,
               traspaso.atendio,
               traspaso.numeroOrden,
               vieneDeViajes ? "1" : "0",
               textoPaginado,
               leyenda,
               "",
               "Traspaso de Uniformes"
           );

            DataTable dataTableProductoTraspaso = new DataTable("dataTableProductosTraspaso");
            dataTableProductoTraspaso.Columns.Add("idProductoTraspaso", typeof(int));
            dataTableProductoTraspaso.Columns.Add("idTraspaso", typeof(long));
            dataTableProductoTraspaso.Columns.Add("idProducto", typeof(long));
            dataTableProductoTraspaso.Columns.Add("cantidad", typeof(double));
            dataTableProductoTraspaso.Columns.Add("precio", typeof(double));
            dataTableProductoTraspaso.Columns.Add("importe", typeof(double));
            dataTableProductoTraspaso.Columns.Add("iva", typeof(double));
            dataTableProductoTraspaso.Columns.Add("subtotal", typeof(double));
            dataTableProductoTraspaso.Columns.Add("descuento", typeof(double));
            dataTableProductoTraspaso.Columns.Add("total", typeof(double));
            dataTableProductoTraspaso.Columns.Add("idSucursal", typeof(long));
            dataTableProductoTraspaso.Columns.Add("codigoInterno", typeof(string));
            dataTableProductoTraspaso.Columns.Add("descripcion", typeof(string));
            dataTableProductoTraspaso.Columns.Add("agrupadorPagina", typeof(int));
            dataTableProductoTraspaso.Columns.Add("productoReferencia", typeof(long));
            dataTableProductoTraspaso.Columns.Add("cantidadVenta", typeof(double));

            // This is the same page-group scheme as the product overload: each group holds
            // numeroFilasPorPagina - 1 items, and groups are written back only while the transfer
            // is unprinted.
            int agrupador = 1;
            int contador = 1;
            foreach (UniformeTraspaso pt in traspaso.productosTraspaso)
            {
                if (!traspaso.impreso)
                {
                    if ((Mensajes.numeroFilasPorPagina - contador) == 0)
                    {
                        contador = 1;
                        agrupador++;
                    }
                    pt.agrupadorPagina = agrupador;
                }

                // idUniformeTraspaso, idTraspasoUniforme and idUniforme fill the
                // idProductoTraspaso, idTraspaso and idProducto columns, so consumers cannot tell
                // the two sources apart by column name.
                dataTableProductoTraspaso.Rows.Add(
                    pt.idUniformeTraspaso,
                    pt.idTraspasoUniforme,
                    pt.idUniforme,
                    pt.cantidad,
                    pt.precio,
                    pt.importe,
                    pt.iva,
                    pt.subtotal,
                    pt.descuento,
                    pt.total,
                    pt.idSucursal,
                    pt.codigoInterno,
                    pt.descripcion,
                    pt.agrupadorPagina,
                    pt.productoReferencia,
                    pt.cantidadVenta
                );
                contador++;
            }

            dataSet.Tables.Add(dataTableTraspaso);
            dataSet.Tables.Add(dataTableProductoTraspaso);
            return dataSet;
        }

        /// <summary>
        /// Builds the "ImpresionOrden" DataSet for a purchase, transfer, uniform or workshop order.
        /// tipoOrden chooses the printed heading, the folio prefix, who appears as requester and
        /// approver, whether comentarios print, and whether tax-split price columns are filled.
        /// Detail rows have no page grouping; they carry the stored agrupadorPagina and contador of
        /// each ProductoOrden.
        /// </summary>
        public static DataSet informacionOrden(
            Orden orden, 
            string proveedor,
            string direccion,
            string fechaEntrega,
            string estatus,
            string solicitaOrden,
            string comentarios,
            string telefonoProveedor= "")
        {
            DataSet dataSet = new DataSet("ImpresionOrden");
            DataTable dataTableOrden = new DataTable("dataTableDatosOrden");
            dataTableOrden.Columns.Add("tituloEmpresa", typeof(string));
            dataTableOrden.Columns.Add("subTituloEmpresa", typeof(string));
            dataTableOrden.Columns.Add("direccionEmpresa", typeof(string));
            dataTableOrden.Columns.Add("municipioEmpresa", typeof(string));
            dataTableOrden.Columns.Add("rfcEmpresa", typeof(string));
            dataTableOrden.Columns.Add("folio", typeof(string));
            dataTableOrden.Columns.Add("folio2", typeof(string));
            dataTableOrden.Columns.Add("proveedor", typeof(string));
            dataTableOrden.Columns.Add("direccion", typeof(string));
            dataTableOrden.Columns.Add("fecha", typeof(string));
            dataTableOrden.Columns.Add("hora", typeof(string));
            dataTableOrden.Columns.Add("fechaEntrega", typeof(string));
            dataTableOrden.Columns.Add("leyendaEstatus", typeof(string));
            dataTableOrden.Columns.Add("textoOrden", typeof(string));
            dataTableOrden.Columns.Add("solicita", typeof(string));
            dataTableOrden.Columns.Add("autoriza", typeof(string));
            dataTableOrden.Columns.Add("partidas", typeof(string));
            dataTableOrden.Columns.Add("telefonoSucursal", typeof(string));
            dataTableOrden.Columns.Add("telefonoProveedor", typeof(string));
            dataTableOrden.Columns.Add("comentarios", typeof(string));
            // Defaults cover every tipoOrden that no branch below matches: the heading stays
            // "ORDEN DE COMPRA", the folio has no prefix, and the requester and approver print
            // blank.
            var textoOrden = "ORDEN DE COMPRA";
            var prefijoFolio = "";
            var solicitaOrdenTaller = "";
            var autorizaOrden = "";

            if (orden.tipoOrden == TipoOrden.ORDEN_TRASPASO)
            {
                textoOrden = "ORDEN DE TRASPASO";
                // Only transfer orders carry the branch abbreviation in the folio. For
                // abbreviation "AB" and consecutivo 42 the folio is "AB-00042", while folio2 stays
                // "No. 00042".
                prefijoFolio = UsuarioLoginCache.impresionSucursal.abreviatura + "-";
            }
            else if (orden.tipoOrden == TipoOrden.ORDEN_UNIFORME)
            {
                textoOrden = "ORDEN DE UNIFORMES";
            }
            else if (orden.tipoOrden == TipoOrden.ORDEN_TALLER)
            {
                textoOrden = "ORDEN DE COMPRA TALLER";
            }
            else if (orden.tipoOrden == TipoOrden.ORDEN_TRASPASO_TALLER)
            {
                textoOrden = "ORDEN TRASPASO TALLER";
            }

            // The requester and approver are shown for supplier orders only when a solicitaOrden
            // exists and its id is not -1. In every other case except ORDEN_TALLER, both stay
            // blank.
            if (orden.tipoOrden == TipoOrden.ORDEN_PROVEEDOR
                && orden.solicitaOrden != null && orden.solicitaOrden.idSolicitaOrden != -1)
            {
                solicitaOrdenTaller = solicitaOrden;
                // The approver is a fixed name. It is replaced by another fixed name when
                // Utils.inList finds the requester among the two names listed on the next line.
                autorizaOrden = "MARIA LOPEZ";
                if (Utils.inList(solicitaOrdenTaller, new[] { "ROSA MARTINEZ DIAZ", "CARMEN RUIZ FLORES" }))
                {
                    autorizaOrden = "ROSA MARTINEZ DIAZ";
                }
            }
            else if (orden.tipoOrden == TipoOrden.ORDEN_TALLER)
            {
                // Workshop orders show the requester but never an approver.
                solicitaOrdenTaller = solicitaOrden;
            }

            // The direccion value has the literal text " numero, PROVEEDOR" removed before
            // printing. telefonoSucursal comes from UsuarioLoginCache.sucursalActual rather than
            // from impresionSucursal. comentarios print only for ORDEN_TRASPASO. partidas counts
            // every product line, for example "Partidas: 5".
            dataTableOrden.Rows.Add(
               UsuarioLoginCache.impresionSucursal.titulo,
               UsuarioLoginCache.impresionSucursal.subTitulo,
               UsuarioLoginCache.impresionSucursal.direccion,
               UsuarioLoginCache.impresionSucursal.municipio,
               UsuarioLoginCache.impresionSucursal.rfc,
               prefijoFolio + orden.consecutivo.ToString("00000"),
               "No. " + orden.consecutivo.ToString("00000"),
               proveedor,
               direccion.Replace(" numero, PROVEEDOR", ""),
               orden.fechaCreacion.ToShortDateString(),
               orden.fechaCreacion.ToShortTimeString(),
               fechaEntrega,
               estatus,
               textoOrden,
               solicitaOrdenTaller,
               autorizaOrden,
               $"Partidas: {orden.productosOrden.Count()}",
               UsuarioLoginCache.sucursalActual.telefono,
               telefonoProveedor,
               orden.tipoOrden == TipoOrden.ORDEN_TRASPASO ? comentarios : ""
           );

            // The last four columns are numeric for every order type but carry values only for
            // workshop orders; other types get 0 in each of them.
            DataTable dataTableProductosOrden = new DataTable("dataTableProductosOrden");
            dataTableProductosOrden.Columns.Add("idProductoOrden", typeof(int));
            dataTableProductosOrden.Columns.Add("idOrden", typeof(long));
            dataTableProductosOrden.Columns.Add("idProducto", typeof(long));
            dataTableProductosOrden.Columns.Add("cantidadSolicitada", typeof(double));
            dataTableProductosOrden.Columns.Add("cantidadSurtida", typeof(double));
            dataTableProductosOrden.Columns.Add("precioCompraActual", typeof(double));
            dataTableProductosOrden.Columns.Add("precioCompraOrden", typeof(double));
            dataTableProductosOrden.Columns.Add("idSucursal", typeof(long));
            dataTableProductosOrden.Columns.Add("descripcion", typeof(string));
            dataTableProductosOrden.Columns.Add("codigoInterno", typeof(string));
            dataTableProductosOrden.Columns.Add("agrupadorPagina", typeof(int));
            dataTableProductosOrden.Columns.Add("productoReferencia", typeof(long));
            dataTableProductosOrden.Columns.Add("estatusProducto", typeof(int));
            dataTableProductosOrden.Columns.Add("contador", typeof(int));
            dataTableProductosOrden.Columns.Add("cantidadVenta", typeof(double));
            dataTableProductosOrden.Columns.Add("cantidadSolicitadaStr", typeof(string));
            dataTableProductosOrden.Columns.Add("precioUnitario", typeof(double));
            dataTableProductosOrden.Columns.Add("iva", typeof(double));
            dataTableProductosOrden.Columns.Add("importe", typeof(double));
            dataTableProductosOrden.Columns.Add("total", typeof(double));


            // For ORDEN_TALLER, precioCompraOrden is split by the factor 1.16 and rounded to 2
            // decimals. For a price of 116 and a quantity of 2, the unit price is 100, the iva is
            // 16, the importe is 200 and the total is 232.
            foreach (ProductoOrden po in orden.productosOrden)
            {
                dataTableProductosOrden.Rows.Add(
                    po.idProductoOrden,
                    po.idOrden,
                    po.idProducto,
                    po.cantidadSolicitada,
                    po.cantidadSurtida,
                    po.precioCompraActual,
                    po.precioCompraOrden,
                    po.idSucursal,
                    po.descripcion,
                    po.codigoInterno,
                    po.agrupadorPagina,
                    po.productoReferencia,
                    po.estatusProducto,
                    po.contador,
                    po.cantidadVenta,
                    po.cantidadSolicitada.ToString(),
                    orden.tipoOrden == TipoOrden.ORDEN_TALLER ? Math.Round((po.precioCompraOrden / 1.16), 2) : 0,
                    orden.tipoOrden == TipoOrden.ORDEN_TALLER ? Math.Round(po.precioCompraOrden - (po.precioCompraOrden/1.16), 2) : 0,
                    orden.tipoOrden == TipoOrden.ORDEN_TALLER ? Math.Round((po.precioCompraOrden / 1.16)*po.cantidadSolicitada, 2) : 0,
                    orden.tipoOrden == TipoOrden.ORDEN_TALLER ? Math.Round(po.precioCompraOrden  * po.cantidadSolicitada, 2) : 0
                );
            }

            dataSet.Tables.Add(dataTableOrden);
            dataSet.Tables.Add(dataTableProductosOrden);
            return dataSet;
        }

        /// <summary>
        /// Builds the "ImpresionRemision" DataSet for a sale note or, when consecutivo is 0, a
        /// quotation. It resolves the contact phones, the extra tags, the total and paid labels
        /// from the shipment mode, the one-letter note type, and a status legend whose precedence
        /// is "Faltante", then the shipment or trip legend, then "Cotización". When montosCeros is
        /// true, every amount prints as 0. Detail rows get page groups written back while the note
        /// is unprinted.
        /// </summary>
        public static DataSet informacionRemision(Remision remision, string tipoRemision, string cliente,
            string direccion, string entrecalles, string referencias, bool vieneDeEnvio, string leyendaModoEnvio,
            bool montosCeros, Envio envio, ImpresionSucursal impresionSucursal, Domicilio domicilio, 
            bool vieneDeViajes, string textoPaginado, bool equipoDeSeguridad, int totalViajes = 1, string peso = "",
            string canal= "")
        {
            DataSet dataSet = new DataSet("ImpresionRemision");
            DataTable dataTableRemision = new DataTable("dataTableDatosRemision");
            dataTableRemision.Columns.Add("tituloEmpresa", typeof(string));
            dataTableRemision.Columns.Add("subTituloEmpresa", typeof(string));
            dataTableRemision.Columns.Add("direccionEmpresa", typeof(string));
            dataTableRemision.Columns.Add("municipioEmpresa", typeof(string));
            dataTableRemision.Columns.Add("rfcEmpresa", typeof(string));
            dataTableRemision.Columns.Add("folio", typeof(string));
            dataTableRemision.Columns.Add("folio2", typeof(string));
            dataTableRemision.Columns.Add("telefono", typeof(string));
            dataTableRemision.Columns.Add("cliente", typeof(string));
            dataTableRemision.Columns.Add("direccion", typeof(string));
            dataTableRemision.Columns.Add("entrecalles", typeof(string));
            dataTableRemision.Columns.Add("recibe", typeof(string));
            dataTableRemision.Columns.Add("referencias", typeof(string));
            dataTableRemision.Columns.Add("fecha", typeof(string));
            dataTableRemision.Columns.Add("hora", typeof(string));
            dataTableRemision.Columns.Add("fechaEntrega", typeof(string));
            dataTableRemision.Columns.Add("atiende", typeof(string));
            dataTableRemision.Columns.Add("celular", typeof(string));
            dataTableRemision.Columns.Add("leyendaEstatus", typeof(string));
            dataTableRemision.Columns.Add("esFrente", typeof(string));
            dataTableRemision.Columns.Add("total", typeof(double));
            dataTableRemision.Columns.Add("comentarios", typeof(string));
            dataTableRemision.Columns.Add("textoAbono", typeof(string));
            dataTableRemision.Columns.Add("montoAbonado", typeof(double));
            dataTableRemision.Columns.Add("textoTotal", typeof(string));
            dataTableRemision.Columns.Add("abreviatura", typeof(string));
            dataTableRemision.Columns.Add("textoAdicional", typeof(string));
            dataTableRemision.Columns.Add("vieneDeViajes", typeof(string));
            dataTableRemision.Columns.Add("textoPaginado", typeof(string));
            dataTableRemision.Columns.Add("textoEquipoSeguridad", typeof(string));
            dataTableRemision.Columns.Add("esPrioritario", typeof(string));
            dataTableRemision.Columns.Add("peso", typeof(string));
            dataTableRemision.Columns.Add("canal", typeof(string));
            dataTableRemision.Columns.Add("zona", typeof(string));

            // totalRemision and the label pair textoTotal/textoAbono are the values the envío and
            // trip branches below may overwrite. Later branches win, so trip handling overrides
            // envío handling.
            var totalRemision = montosCeros ? 0 : remision.total;
            var textoAbono = "";
            var montoAbonado = 0.0;
            var textoTotal = "Total:";
            var telefono = remision.cliente.telefono;
            var celular = remision.cliente.celular;
            // A null leyenda is normalised to empty, because later steps call Trim on it.
            leyendaModoEnvio = leyendaModoEnvio == null ? "" : leyendaModoEnvio;
            // A non-blank phone or mobile on the delivery address replaces the client's own. Blank
            // or whitespace-only values keep the client's number. A null domicilio.telefono or
            // celular would throw on Trim.
            if (domicilio != null)
            {
                if (domicilio.telefono.Trim().Length > 0)
                {
                    telefono = domicilio.telefono;
                }
                if (domicilio.celular.Trim().Length > 0)
                {
                    celular = domicilio.celular;
                }
            }
            // This produces "Express", "Transferencia", "Express&Transferencia" or an empty
            // string. The "&" is added only when something is already in the builder.
            var textoAdicional = new System.Text.StringBuilder("");
            if (remision.envioExpress)
            {
                textoAdicional.Append("Express");
            }
            if (remision.esTransferencia)
            {
                if (textoAdicional.ToString().Trim().Length > 0)
                {
                    textoAdicional.Append("&");
                }
                textoAdicional.Append("Transferencia");
            }

            // Shipment labels apply only outside trip printing, and envio must be non-null
            // whenever vieneDeEnvio is true. Paid shipments relabel the total as "Cobrar:".
            // Partial or later payment shows the envío abono as paid and its restante as the
            // total. A firm shipment keeps "Total:".
            if (vieneDeEnvio && !vieneDeViajes)
            {
                if (envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_PAGADO)
                {
                    textoTotal = "Cobrar:";
                }
                else if (envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_PAGO_PARCIAL
                    || envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_PAGO_POSTERIOR)
                {
                    textoAbono = "Abonado:";
                    montoAbonado = montosCeros ? 0 : envio.abono;
                    textoTotal = "Cobrar:";
                    totalRemision = montosCeros ? 0 : envio.restante;
                }
                else if (envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_EN_FIRME)
                {
                    textoTotal = "Total:";
                }

                // Collection-only shipments replace any caller-supplied legend with "Solo para
                // Cobro", whatever the shipment mode.
                if (envio.tipo == TipoEnvio.PARA_COBRO)
                {
                    leyendaModoEnvio = "Solo para Cobro";
                }
            }
            
            // The note type is reduced to a single letter: "CLIENTE SE LO LLEVA" becomes "L", and
            // any other text keeps its first character. An empty tipoRemision would make Substring
            // throw.
            tipoRemision = tipoRemision.Equals("CLIENTE SE LO LLEVA") ? "L" : tipoRemision.Substring(0, 1);

            if (tipoRemision.Equals("L"))
            {
                leyendaModoEnvio = "Cliente se lo Lleva";
            }

            // A numbered note gets a folio such as "D-00042" for type "D" and consecutivo 42. A
            // quotation (consecutivo 0 or less) gets "COT-" plus its padded numeroCotizacion, for
            // example "COT-00007".
            var folio2 = remision.consecutivo > 0 ? tipoRemision + "-" + remision.consecutivo.ToString("00000") : "COT-" + remision.numeroCotizacion.ToString("00000");

            // In trip printing, the legend is rebuilt from payment state unless it is "Faltante".
            // With montosCeros true, neither inner branch runs, so the legend ends up empty. A
            // paid note shows its full total as paid and 0 to collect.
            if (vieneDeViajes && !leyendaModoEnvio.Trim().Equals("Faltante"))
            {
                leyendaModoEnvio = "";
                if (remision.pagado && !montosCeros)
                {
                    montoAbonado = remision.total;
                    totalRemision = 0;
                    textoAbono = "Abonado:";
                    textoTotal = "Cobrar:";
                    leyendaModoEnvio = "Pagado";
                }
                else if (!remision.pagado && !montosCeros)
                {
                    leyendaModoEnvio = "Por Cobrar";
                    // For an unpaid note on a partial-payment shipment, the envío abono and
                    // restante are shown. envio is checked for null here because this branch can
                    // run without the vieneDeEnvio precondition above.
                    if (vieneDeEnvio && envio != null && envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_PAGO_PARCIAL)
                    {
                        textoAbono = "Abonado:";
                        textoTotal = "Cobrar:";
                        montoAbonado = envio.abono;
                        totalRemision = envio.restante;
                    }
                }

            }
            // For quotations (consecutivo 0) the company header and abbreviation are blanked. The
            // legend prints "Faltante" first; otherwise it prints the resolved legend only for
            // numbered notes that come from a shipment, a take-away or a trip; otherwise it prints
            // "Cotización" for a quotation or blank. esPrioritario is "1" only when the address
            // has estrellita set. zona prints as the zone plus "-", for example "N-", or blank
            // when there is no address or zone.
            dataTableRemision.Rows.Add(
               remision.consecutivo == 0 ? "" : impresionSucursal.titulo,
               remision.consecutivo == 0 ? "" : impresionSucursal.subTitulo,
               remision.consecutivo == 0 ? "" : impresionSucursal.direccion,
               remision.consecutivo == 0 ? "" : impresionSucursal.municipio,
               remision.consecutivo == 0 ? "" : impresionSucursal.rfc,
               (remision.consecutivo > 0 ? remision.consecutivo.ToString("00000") : remision.numeroCotizacion.ToString("00000")) + "-" + remision.numeroImpresion,
               folio2,
               telefono,
               cliente,
               direccion,
               entrecalles,
               remision.recibe,
               referencias,
               remision.fechaCreacion.ToShortDateString(),
               remision.fechaCreacion.ToShortTimeString(),
               remision.fechaEntrega.ToShortDateString(),
               remision.atiende,
               celular,
               (leyendaModoEnvio != null && leyendaModoEnvio.Trim().Equals("Faltante")) ? leyendaModoEnvio : 
               ((vieneDeEnvio || tipoRemision.Equals("L") || vieneDeViajes) && remision.consecutivo > 0) ? leyendaModoEnvio : remision.consecutivo == 0 ? "Cotización" : "",
               vieneDeEnvio ? "FRENTE" : "",
               totalRemision,
               remision.comentarios,
               textoAbono,
               montoAbonado,
               (leyendaModoEnvio != null && leyendaModoEnvio.Trim().Equals("Faltante")) ? "Total:" : textoTotal,
               remision.consecutivo == 0 ? "" : impresionSucursal.abreviatura,
               textoAdicional.ToString(),
               vieneDeViajes ? "1" : "0",
               textoPaginado,
               equipoDeSeguridad ? "Equipo de Seguridad" : "",
               domicilio != null && domicilio.estrellita ? "1" : "0",
               "Peso aprox.: " + peso,
               canal,
               domicilio == null || domicilio.colonia.zona == null ? "" : domicilio.colonia.zona.zona + "-"
           );

            // cantidad and cantidadEnviar are strings so they can hold "1/2". importe is typed
            // decimal while the other amounts are double.
            DataTable dataTableProductoRemision = new DataTable("dataTableProductosRemision");
            dataTableProductoRemision.Columns.Add("idProductoRemision", typeof(int));
            dataTableProductoRemision.Columns.Add("idRemisionEnvio", typeof(long));
            dataTableProductoRemision.Columns.Add("idProducto", typeof(long));
            dataTableProductoRemision.Columns.Add("cantidad", typeof(string));
            dataTableProductoRemision.Columns.Add("cantidadEnviar", typeof(string));
            dataTableProductoRemision.Columns.Add("precio", typeof(double));
            dataTableProductoRemision.Columns.Add("importe", typeof(decimal));
            dataTableProductoRemision.Columns.Add("iva", typeof(double));
            dataTableProductoRemision.Columns.Add("subtotal", typeof(double));
            dataTableProductoRemision.Columns.Add("descuento", typeof(double));
            dataTableProductoRemision.Columns.Add("total", typeof(double));
            dataTableProductoRemision.Columns.Add("idSucursal", typeof(long));
            dataTableProductoRemision.Columns.Add("descripcion", typeof(string));
            dataTableProductoRemision.Columns.Add("codigoInterno", typeof(string));
            dataTableProductoRemision.Columns.Add("agrupadorPagina", typeof(int));
            dataTableProductoRemision.Columns.Add("productoReferencia", typeof(long));
            dataTableProductoRemision.Columns.Add("cantidadVenta", typeof(double));

            // Page groups follow the same rule as the transfer builders: numeroFilasPorPagina - 1
            // rows per group, written back onto each ProductoRemision only while remision.impreso
            // is false.
            int agrupador = 1;
            int contador = 1;
            foreach (ProductoRemision pr in remision.productosRemision)
            {
                if (!remision.impreso)
                {
                    if ((Mensajes.numeroFilasPorPagina - contador) == 0)
                    {
                        contador = 1;
                        agrupador++;
                    }
                    pr.agrupadorPagina = agrupador;
                }

                // A quantity exactly equal to 0.5 or 0.6 prints as "1/2" in both quantity columns;
                // that test uses cantidad even for the cantidadEnviar column. Every money column
                // is forced to 0 when montosCeros is true. The description is upper-cased, so a
                // null descripcion would throw.
                dataTableProductoRemision.Rows.Add(
                    pr.idProductoRemision,
                    pr.idRemisionEnvio,
                    pr.idProducto,
                    (pr.cantidad == 0.5 || pr.cantidad == 0.6) ? "1/2" : pr.cantidad.ToString(),
                    (pr.cantidad == 0.5 || pr.cantidad == 0.6) ? "1/2" : pr.cantidadEnviar.ToString(),
                    montosCeros ? 0 : pr.precio,
                    montosCeros ? 0 : pr.importe,
                    montosCeros ? 0 : pr.iva,
                    montosCeros ? 0 : pr.subtotal,
                    montosCeros ? 0 : pr.descuento,
                    montosCeros ? 0 :  pr.total,
                    pr.idSucursal,
                    pr.descripcion.ToUpper(),
                    pr.codigoInterno,
                    pr.agrupadorPagina,
                    pr.productoReferencia,
                    pr.cantidadVenta
                );
                contador++;
            }

            dataSet.Tables.Add(dataTableRemision);
            dataSet.Tables.Add(dataTableProductoRemision);
            return dataSet;
        }
        /// <summary>
        /// Rental version of the note DataSet. It fills only the first 27 header columns (no trip,
        /// paging, weight, channel or zone columns) and prints fechaInicio in the fechaEntrega
        /// column. It shares the phone override, extra tags and shipment labels of the sale-note
        /// builder, without any trip handling. Detail rows come from renta.productosRenta, and
        /// nothing is written back to them.
        /// </summary>
        public static DataSet informacionRemision(Renta renta, 
            string tipoRemision, 
            string cliente,
            string direccion, 
            string entrecalles, 
            string referencias,
            bool vieneDeEnvio, 
            string leyendaModoEnvio, 
            bool montosCeros, 
            Envio envio,
            ImpresionSucursal impresionSucursal,
            Domicilio domicilio)
        {
            DataSet dataSet = new DataSet("ImpresionRemision");
            DataTable dataTableRemision = new DataTable("dataTableDatosRemision");
            dataTableRemision.Columns.Add("tituloEmpresa", typeof(string));
            dataTableRemision.Columns.Add("subTituloEmpresa", typeof(string));
            dataTableRemision.Columns.Add("direccionEmpresa", typeof(string));
            dataTableRemision.Columns.Add("municipioEmpresa", typeof(string));
            dataTableRemision.Columns.Add("rfcEmpresa", typeof(string));
            dataTableRemision.Columns.Add("folio", typeof(string));
            dataTableRemision.Columns.Add("folio2", typeof(string));
            dataTableRemision.Columns.Add("telefono", typeof(string));
            dataTableRemision.Columns.Add("cliente", typeof(string));
            dataTableRemision.Columns.Add("direccion", typeof(string));
            dataTableRemision.Columns.Add("entrecalles", typeof(string));
            dataTableRemision.Columns.Add("recibe", typeof(string));
            dataTableRemision.Columns.Add("referencias", typeof(string));
            dataTableRemision.Columns.Add("fecha", typeof(string));
            dataTableRemision.Columns.Add("hora", typeof(string));
            dataTableRemision.Columns.Add("fechaEntrega", typeof(string));
            dataTableRemision.Columns.Add("atiende", typeof(string));
            dataTableRemision.Columns.Add("celular", typeof(string));
            dataTableRemision.Columns.Add("leyendaEstatus", typeof(string));
            dataTableRemision.Columns.Add("esFrente", typeof(string));
            dataTableRemision.Columns.Add("total", typeof(double));
            dataTableRemision.Columns.Add("comentarios", typeof(string));
            dataTableRemision.Columns.Add("textoAbono", typeof(string));
            dataTableRemision.Columns.Add("montoAbonado", typeof(double));
            dataTableRemision.Columns.Add("textoTotal", typeof(string));
            dataTableRemision.Columns.Add("abreviatura", typeof(string));
            dataTableRemision.Columns.Add("textoAdicional", typeof(string));

            // As in the sale-note builder, montosCeros zeroes the starting total, and the envío
            // branch may later replace it with the remaining balance.
            var totalRemision = montosCeros ? 0 : renta.total;
            var textoAbono = "";
            var montoAbonado = 0.0;
            var textoTotal = "Total:";
            var telefono = renta.cliente.telefono;
            var celular = renta.cliente.celular;
            // A non-blank address phone or mobile replaces the client's number; blank ones keep
            // it.
            if (domicilio != null)
            {
                if (domicilio.telefono.Trim().Length > 0)
                {
                    telefono = domicilio.telefono;
                }
                if (domicilio.celular.Trim().Length > 0)
                {
                    celular = domicilio.celular;
                }
            }
            var textoAdicional = new System.Text.StringBuilder("");
            if (renta.envioExpress)
            {
                textoAdicional.Append("Express");
            }
            if (renta.esTransferencia)
            {
                if (textoAdicional.ToString().Trim().Length > 0)
                {
                    textoAdicional.Append("&");
                }
                textoAdicional.Append("Transferencia");
            }
            // Unlike the sale-note builder, this block also runs without a trip check. envio must
            // be non-null whenever vieneDeEnvio is true.
            if (vieneDeEnvio)
            {
                if (envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_PAGADO)
                {
                    textoTotal = "Cobrar:";
                }
                else if (envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_PAGO_PARCIAL
                    || envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_PAGO_POSTERIOR)
                {
                    textoAbono = "Abonado:";
                    montoAbonado = montosCeros ? 0 : envio.abono;
                    textoTotal = "Cobrar:";
                    totalRemision = montosCeros ? 0 : envio.restante;
                }
                else if (envio.modoEnvio.idModoEnvio == (int)ModoEnvio.ENVIO_EN_FIRME)
                {
                    textoTotal = "Total:";
                }

                if (envio.tipo == TipoEnvio.PARA_COBRO)
                {
                    leyendaModoEnvio = "Solo para Cobro";
                }
            }

            // The letter is derived and used for the "Cliente se lo Lleva" legend, then replaced
            // by "A" on the next line. Rental folios therefore always read like "A-00042", or
            // "COT-00000" when there is no consecutivo.
            tipoRemision = tipoRemision.Equals("CLIENTE SE LO LLEVA") ? "L" : tipoRemision.Substring(0, 1);

            if (tipoRemision.Equals("L"))
            {
                leyendaModoEnvio = "Cliente se lo Lleva";
            }
            tipoRemision = "A";
            var folio2 = renta.consecutivo > 0 ? tipoRemision + "-" + renta.consecutivo.ToString("00000") : "COT-00000";
            // The legend prints unconditionally as the resolved leyendaModoEnvio, with no
            // "Faltante" or "Cotización" precedence. The first folio becomes "00000-n" for a
            // rental without a consecutivo.
            dataTableRemision.Rows.Add(
               renta.consecutivo == 0 ? "" : impresionSucursal.titulo ,
               renta.consecutivo == 0 ? "" : impresionSucursal.subTitulo,
               renta.consecutivo == 0 ? "" : impresionSucursal.direccion,
               renta.consecutivo == 0 ? "" : impresionSucursal.municipio,
               renta.consecutivo == 0 ? "" : impresionSucursal.rfc,
               (renta.consecutivo > 0 ? renta.consecutivo.ToString("00000") : "00000") + "-" + renta.numeroImpresion,
               folio2,
               telefono,
               cliente,
               direccion,
               entrecalles,
               renta.recibe,
               referencias,
               renta.fechaCreacion.ToShortDateString(),
               renta.fechaCreacion.ToShortTimeString(),
               renta.fechaInicio.ToShortDateString(),
               renta.atiende,
               celular,
               leyendaModoEnvio,
               vieneDeEnvio ? "FRENTE" : "",
               totalRemision,
               renta.comentarios,
               textoAbono,
               montoAbonado,
               textoTotal,
               renta.consecutivo == 0 ? "" : impresionSucursal.abreviatura,
               textoAdicional.ToString()
           );

            DataTable dataTableProductoRemision = new DataTable("dataTableProductosRemision");
            dataTableProductoRemision.Columns.Add("idProductoRemision", typeof(int));
            dataTableProductoRemision.Columns.Add("idRemisionEnvio", typeof(long));
            dataTableProductoRemision.Columns.Add("idProducto", typeof(long));
            dataTableProductoRemision.Columns.Add("cantidad", typeof(string));
            dataTableProductoRemision.Columns.Add("cantidadEnviar", typeof(string));
            dataTableProductoRemision.Columns.Add("precio", typeof(double));
            dataTableProductoRemision.Columns.Add("importe", typeof(decimal));
            dataTableProductoRemision.Columns.Add("iva", typeof(double));
            dataTableProductoRemision.Columns.Add("subtotal", typeof(double));
            dataTableProductoRemision.Columns.Add("descuento", typeof(double));
            dataTableProductoRemision.Columns.Add("total", typeof(double));
            dataTableProductoRemision.Columns.Add("idSucursal", typeof(long));
            dataTableProductoRemision.Columns.Add("descripcion", typeof(string));
            dataTableProductoRemision.Columns.Add("codigoInterno", typeof(string));
            dataTableProductoRemision.Columns.Add("agrupadorPagina", typeof(int));
            dataTableProductoRemision.Columns.Add("productoReferencia", typeof(long));
            dataTableProductoRemision.Columns.Add("cantidadVenta", typeof(double));

            // The page group is kept only in the local agrupador and written straight into each
            // row. If the rental is already printed, the counter never resets and every row gets
            // group 1.
            int agrupador = 1;
            int contador = 1;
            foreach (ProductoRenta pr in renta.productosRenta)
            {
                if (!renta.impreso)
                {
                    if ((Mensajes.numeroFilasPorPagina - contador) == 0)
                    {
                        contador = 1;
                        agrupador++;
                    }
                }

                // Both quantity columns come from pr.cantidad, with the same "1/2" rule as the
                // sale note. idSucursal comes from renta.sucursal, and productoReferencia and
                // cantidadVenta are fixed at 0.
                dataTableProductoRemision.Rows.Add(
                    pr.idProductoRenta,
                    pr.idRenta,
                    pr.idProducto,
                    (pr.cantidad == 0.5 || pr.cantidad == 0.6) ? "1/2" : pr.cantidad.ToString(),
                    (pr.cantidad == 0.5 || pr.cantidad == 0.6) ? "1/2" : pr.cantidad.ToString(),
                    montosCeros ? 0 : pr.precio,
                    montosCeros ? 0 : pr.importe,
                    montosCeros ? 0 : pr.iva,
                    montosCeros ? 0 : pr.subtotal,
                    montosCeros ? 0 : pr.descuento,
                    montosCeros ? 0 : pr.total,
                    renta.sucursal.idSucursal,
                    pr.descripcion,
                    pr.codigoInterno,
                    agrupador,
                    0,
                    0
                );
                contador++;
            }

            dataSet.Tables.Add(dataTableRemision);
            dataSet.Tables.Add(dataTableProductoRemision);
            return dataSet;
        }

        /// <summary>
        /// Builds the "ImpresionFrentes" DataSet. It has one header row with the passed total, the
        /// date range, the printing user and the current time, and one row per shipment. Entries
        /// with idRemision -1 are skipped, and the result is sorted by branch and folio.
        /// </summary>
        public static DataSet informacionFrente(List<CatalogoEnvio> pedidosRecibidos, DateTime fechaInicio, DateTime fechaFin, double totalReporte)
        {
            DataSet dataSet = new DataSet("ImpresionFrentes");
            DataTable dataTableEncabezadoFrentes = new DataTable("DataTableEncabezadoFrentes");
            dataTableEncabezadoFrentes.Columns.Add("totalReporte", typeof(string));
            dataTableEncabezadoFrentes.Columns.Add("fechaInicio", typeof(string));
            dataTableEncabezadoFrentes.Columns.Add("fechaFin", typeof(string));
            dataTableEncabezadoFrentes.Columns.Add("usuarioImpresion", typeof(string));
            dataTableEncabezadoFrentes.Columns.Add("fechaImpresion", typeof(string));
            dataTableEncabezadoFrentes.Rows.Add(totalReporte, fechaInicio.ToShortDateString(), fechaFin.ToShortDateString(), UsuarioLoginCache.username, DateTime.Now);

            DataTable dataTableFrentes = new DataTable("DataTableFrentes");
            dataTableFrentes.Columns.Add("fechaEntrega", typeof(string));
            dataTableFrentes.Columns.Add("consecutivo", typeof(string));
            dataTableFrentes.Columns.Add("total", typeof(double));
            dataTableFrentes.Columns.Add("abono", typeof(double));
            dataTableFrentes.Columns.Add("restante", typeof(double));
            dataTableFrentes.Columns.Add("origen", typeof(string));
            dataTableFrentes.Columns.Add("modoEnvio", typeof(string));
            dataTableFrentes.Columns.Add("fechaPago", typeof(string));
            dataTableFrentes.Columns.Add("estatus", typeof(string));
            dataTableFrentes.Columns.Add("fechaCreacion", typeof(string));
            dataTableFrentes.Columns.Add("tipo", typeof(string));
            dataTableFrentes.Columns.Add("idSucursal", typeof(long));
            dataTableFrentes.Columns.Add("totalTmp", typeof(double));
            dataTableFrentes.Columns.Add("abonoTmp", typeof(double));
            dataTableFrentes.Columns.Add("restanteTmp", typeof(double));
            dataTableFrentes.Columns.Add("estatusTmp", typeof(int));

            // These amounts are declared outside the loop and only reassigned when modoEnvio
            // matches one of the three string cases.
            double total = 0;
            double abono = 0;
            double restante = 0;
            double totalTmp = 0;
            double abonoTmp = 0;
            double restanteTmp = 0;

            int estatusTmp = 0;

            foreach (CatalogoEnvio env in pedidosRecibidos)
            {
                // estatusTmp is reset for each shipment, so it ends as 1 only for entries that are
                // not cancelled.
                estatusTmp = 0;
                if (env.idRemision == -1)
                {
                    continue;
                }

                // The shipment mode is matched by its text. "Por Cobrar" shows only the remaining
                // balance, "Pago Parcial" and "Pagado" show paid plus remaining, and "Firma" shows
                // only the full total.
                if (env.modoEnvio.Equals("Por Cobrar"))
                {
                    total = 0;
                    abono = 0;
                    restante = env.restante;
                }
                else if (env.modoEnvio.Equals("Pago Parcial") || env.modoEnvio.Equals("Pagado"))
                {
                    total = 0;
                    abono = env.abono;
                    restante = env.restante;
                }
                else if (env.modoEnvio.Equals("Firma"))
                {
                    total = env.total;
                    abono = 0;
                    restante = 0;
                }

                // A cancelled entry prints its amounts negated, for example a restante of 150
                // becomes -150, and puts 0 in the Tmp columns. Sums over the Tmp columns therefore
                // count only live shipments, while the visible columns show the reversal.
                if (env.estatus == FlujoPedido.CANCELADO)
                {
                    totalTmp = 0;
                    abonoTmp = 0;
                    restanteTmp = 0;
                    total *= -1;
                    abono *= -1 ;
                    restante *= -1 ;
                }
                else
                {
                    totalTmp = total;
                    abonoTmp = abono;
                    restanteTmp = restante;
                    estatusTmp = 1;
                }

                dataTableFrentes.Rows.Add(
                    env.fechaEntrega.ToShortDateString(),
                    env.consecutivo.ToString("00000"),
                    total,
                    abono,
                    restante,
                    env.origen,
                    env.modoEnvio,
                    env.fechaPago.ToShortDateString(),
                    env.estatusDescripcion,
                    env.fechaCreacion.ToString(),
                    env.tipoCadena,
                    env.idSucursal,
                    totalTmp,
                    abonoTmp,
                    restanteTmp,
                    estatusTmp);
            }
            // The sorted copy replaces the local table before it is added. consecutivo is the
            // zero-padded string, so text order matches numeric order up to five digits ("00042"
            // before "00100").
            var dv = dataTableFrentes.DefaultView;
            dv.Sort = "idSucursal,consecutivo";
            dataTableFrentes = dv.ToTable();

            dataSet.Tables.Add(dataTableEncabezadoFrentes);
            dataSet.Tables.Add(dataTableFrentes);
            return dataSet;
        }


        /// <summary>
        /// Builds the "ImpresionVentaDiaria" DataSet from a sales DataTable, which must have the
        /// columns read below. It splits each sale into cash total, credit and to-collect amounts
        /// by shipment mode and sale type. Cancelled sales are flagged with sumar "NO" and get
        /// their own page numbering. With a reporteDTO, the title shows the day or the range, and
        /// cancellations outside that range are dropped.
        /// </summary>
        public static DataSet informacionVentaDiaria(DataTable ventaDiaria, ReporteDTO reporteDTO = null) {
            DataSet dataSet = new DataSet("ImpresionVentaDiaria");
            DataTable dataTableEncabezadoReporte = new DataTable("DataTableEncabezadoReporte");
            dataTableEncabezadoReporte.Columns.Add("fechaInicio", typeof(string));
            dataTableEncabezadoReporte.Columns.Add("fechaFin", typeof(string));
            dataTableEncabezadoReporte.Columns.Add("usuarioImpresion", typeof(string));
            dataTableEncabezadoReporte.Columns.Add("fechaImpresion", typeof(string));
            dataTableEncabezadoReporte.Columns.Add("subTitulo", typeof(string));

            string textoReporte = "REPORTE DIARIO Y CONTROL DE PAGOS";
            if (reporteDTO != null)
            {
                textoReporte = "REPORTE DIARIO Y CONTROL DE PAGOS DEL DIA " + reporteDTO.fechaInicio.ToShortDateString();
                // Comparing yyyyMMdd integers treats two timestamps on the same calendar day as
                // one day, so a single-day range gets the "DEL DIA" title.
                if (int.Parse(reporteDTO.fechaInicio.ToString("yyyyMMdd")) != int.Parse(reporteDTO.fechaFin.ToString("yyyyMMdd"))) {
                    textoReporte = "REPORTE DIARIO Y CONTROL DE PAGOS DEL " + reporteDTO.fechaInicio.ToShortDateString() + " AL " + reporteDTO.fechaFin.ToShortDateString();
                }
            }
            // Without a reporteDTO, both range dates fall back to the current time. The string
            // columns receive DateTime values and store them as text.
            dataTableEncabezadoReporte.Rows.Add(reporteDTO?.fechaInicio ?? DateTime.Now, reporteDTO?.fechaFin ?? DateTime.Now, UsuarioLoginCache.username, DateTime.Now, textoReporte);

            DataTable dataTableVentas= new DataTable("DataTableVentas");
            dataTableVentas.Columns.Add("fechaCreacion", typeof(string));
            dataTableVentas.Columns.Add("consecutivo", typeof(string));
            dataTableVentas.Columns.Add("total", typeof(double));
            dataTableVentas.Columns.Add("credito", typeof(double));
            dataTableVentas.Columns.Add("porCobrar", typeof(double));

            dataTableVentas.Columns.Add("tipo", typeof(string));
            dataTableVentas.Columns.Add("estatus", typeof(string));
            dataTableVentas.Columns.Add("formaPago", typeof(string));
            dataTableVentas.Columns.Add("montoPagado", typeof(string));
            dataTableVentas.Columns.Add("usuarioReportar", typeof(string));
            dataTableVentas.Columns.Add("fechaPago", typeof(string));
            dataTableVentas.Columns.Add("sumar", typeof(string));
            dataTableVentas.Columns.Add("clasificador", typeof(int));

            double total = 0;
            double credito = 0;
            double porCobrar = 0;

            string sumar = "";
            int consecutivo = 0;
            int paginaCanceladas = 0;
            int pagina = 0;
            int contadorPagina = 0;
            int contadorCanceladas = 0;
            // Live and cancelled sales are paged separately, with 50 per page, and the page index
            // goes into the clasificador column.
            int numeroRegistrosPorPagina = 50;
            foreach (DataRow venta in ventaDiaria.Rows)
            { 
                consecutivo = 1;
                sumar = "si";
                total = 0;
                credito = 0;
                porCobrar = 0;

                // Cancellation is detected by "cancelado" appearing anywhere in the lower-cased
                // estatus text.
                if (venta["estatus"].ToString().ToLower().Contains("cancelado"))
                {
                    if (reporteDTO != null)
                    {
                        // The cancellation date is read from the first 10 characters of
                        // fechaCancelacion's text, so that text must start with a parseable date.
                        // A cancellation outside the requested range is excluded entirely, not
                        // just left unsummed.
                        bool canceladoEnRango = Utils.isBetweenDateEqual(Convert.ToDateTime(venta["fechaCancelacion"].ToString().Substring(0, 10)), reporteDTO.fechaInicio, reporteDTO.fechaFin);
                        if (!canceladoEnRango)
                        {
                            continue;
                        }
                    }
                    sumar = "NO";
                    contadorCanceladas++;
                    // The counter is incremented before the comparison, so page 0 holds 49 rows
                    // and later pages hold 50. With 120 cancellations, rows 1–49 get page 0, rows
                    // 50–99 get page 1, and rows 100–120 get page 2.
                    if (contadorCanceladas == numeroRegistrosPorPagina)
                    {
                        paginaCanceladas++;
                        contadorCanceladas = 0;
                    }
                }
                else
                {    
                    // Live sales use the same off-by-one paging, on their own counters.
                    contadorPagina++;
                    if (contadorPagina == numeroRegistrosPorPagina)
                    {
                        pagina++;
                        contadorPagina = 0;
                    }
                }
                // A cancelled row takes the cancelled page index, and any other row takes the live
                // page index.
                consecutivo = pagina;
                if (sumar.Equals("NO"))
                {
                    consecutivo = paginaCanceladas;
                }

                    // modoEnvio must parse as an integer. A value of 0 or less is treated as a
                    // sale without shipment.
                    int modoEnvio = int.Parse(venta["modoEnvio"].ToString());

                    if (modoEnvio > 0)
                    {
                        // Paid shipments fill only porCobrar. Partial payments put the paid amount
                        // in total or credit and the remainder in porCobrar. Later payment puts
                        // montoPagado in total or credit. A firm shipment counts montoPagado as
                        // credit whatever the sale type.
                        if (modoEnvio == (int)ModoEnvio.ENVIO_PAGADO)
                        {
                            porCobrar = double.Parse(venta["porCobrar"].ToString());
                        }
                        else if (modoEnvio == (int)ModoEnvio.ENVIO_PAGO_PARCIAL)
                        {
                            porCobrar = double.Parse(venta["porCobrar"].ToString());
                            total = !venta["tipo"].ToString().Equals("Crédito") ? double.Parse(venta["pagado"].ToString()) : 0.0;
                            credito = venta["tipo"].ToString().Equals("Crédito") ? double.Parse(venta["pagado"].ToString()) : 0.0;
                        }
                        else if (modoEnvio == (int)ModoEnvio.ENVIO_PAGO_POSTERIOR)
                        {
                            total =  !venta["tipo"].ToString().Equals("Crédito") ? double.Parse(venta["montoPagado"].ToString()) : 0.0;
                            credito = venta["tipo"].ToString().Equals("Crédito") ? double.Parse(venta["montoPagado"].ToString()) : 0.0;
                        }
                        else if (modoEnvio == (int)ModoEnvio.ENVIO_EN_FIRME)
                        {
                            credito = double.Parse(venta["montoPagado"].ToString());
                        }
                    }
                    else
                    {
                        // Without shipment, the whole sale total goes to credit when tipo is
                        // exactly "Crédito" and to total otherwise.
                        total = !venta["tipo"].ToString().Equals("Crédito") ? double.Parse(venta["total"].ToString()) : 0.0;
                        credito = venta["tipo"].ToString().Equals("Crédito") ? double.Parse(venta["total"].ToString()) : 0.0;
                    }

                    // A fechaPago whose text contains "0001", as an unset DateTime formats, prints
                    // blank. Any other value must parse as a date.
                    dataTableVentas.Rows.Add(
                       venta["fechaCreacion"].ToString(),
                       venta["consecutivo"].ToString(),
                       total,
                       credito,
                       porCobrar,
                       venta["tipo"].ToString(),
                       venta["estatus"].ToString(),
                       venta["formaPago"].ToString(),
                       venta["montoPagado"].ToString(),
                       venta["usuarioReportar"].ToString(),
                       !venta["fechaPago"].ToString().Contains("0001") ? Convert.ToDateTime(venta["fechaPago"].ToString()).ToShortDateString() : "",
                       sumar,
                       consecutivo
                    );
            }

            dataSet.Tables.Add(dataTableEncabezadoReporte);
            dataSet.Tables.Add(dataTableVentas);
            return dataSet;
        }
        /// <summary>
        /// Builds the "ImpresionCobroUsuario" DataSet. It has one header row with a title ending in
        /// the date or date range, plus the caller's own cobros table, renamed and attached without
        /// copying.
        /// </summary>
        public static DataSet informacionCobros(DataTable cobros, DateTime fechaInicio, DateTime fechaFin)
        {
            DataSet dataSet = new DataSet("ImpresionCobroUsuario");
            DataTable dataTableEncabezadoReporte = new DataTable("encabezadoReporte");
            dataTableEncabezadoReporte.Columns.Add("rangoFecha", typeof(string));

            // The two dates are compared by their short-date text, so times on the same day give "
            // del 05/03/2024"-style single-date wording instead of a range.
            string rangoFecha = fechaInicio.ToShortDateString() == fechaFin.ToShortDateString() ? " del " + fechaInicio.ToShortDateString() : " del " + fechaInicio.ToShortDateString() + " al " + fechaFin.ToShortDateString();
            dataTableEncabezadoReporte.Rows.Add("Reporte de cobros por usuario"+ rangoFecha);

            // This is the same instance the caller passed in: its TableName is changed for the
            // caller too. A DataTable can belong to only one DataSet, so Tables.Add throws if
            // cobros is already in another DataSet.
            DataTable dataTableCobros = cobros;
            dataTableCobros.TableName = "cobroUsuario";

            dataSet.Tables.Add(dataTableEncabezadoReporte);
            dataSet.Tables.Add(dataTableCobros);
            return dataSet;
        }
        /// <summary>
        /// Builds the "ImpresionEstadoCuentaProveedor" DataSet with one row per supplier document.
        /// The row holds the document's amount as a charge, the payment when it is paid, and the
        /// pending amount. It also clamps each item's dias value in place.
        /// </summary>
        public static DataSet informacionProveedorFacturas(IEnumerable<PagoLiquidacion> pagoLiquidaciones)
        {
            DataSet dataSet = new DataSet("ImpresionEstadoCuentaProveedor");
            DataTable dataTableFacturasProveedor = new DataTable("informacionFacturaProveedor");
            dataTableFacturasProveedor.Columns.Add("fechaDocumento", typeof(string));
            dataTableFacturasProveedor.Columns.Add("noDocumento", typeof(string));
            dataTableFacturasProveedor.Columns.Add("tipoDocumento", typeof(string));
            dataTableFacturasProveedor.Columns.Add("estatus", typeof(string));
            dataTableFacturasProveedor.Columns.Add("fechaVencimiento", typeof(string));
            dataTableFacturasProveedor.Columns.Add("diasVencido", typeof(string));
            dataTableFacturasProveedor.Columns.Add("cargo", typeof(double));
            dataTableFacturasProveedor.Columns.Add("abono", typeof(double));
            dataTableFacturasProveedor.Columns.Add("acumuladoPendiente", typeof(double));
            dataTableFacturasProveedor.Columns.Add("proveedor", typeof(string));
            dataTableFacturasProveedor.Columns.Add("fechaPago", typeof(string));
            double cargo = 0;
            double abono = 0;
            double acumuladoPendiente = 0;
            string fechaPago = "";
            // Every amount is reset per document: acumuladoPendiente starts at that document's own
            // importe and does not accumulate across rows.
            foreach (PagoLiquidacion item in pagoLiquidaciones)
            {
                fechaPago = "";
                abono = 0;
                cargo = item.importe;
                acumuladoPendiente = cargo;
                // A paid document shows its full amount as abono, leaves 0 pending and prints its
                // payment date. Every other status leaves abono at 0 and fechaPago blank.
                if (item.estatusFactura == EstatusPagoLiquidacion.PAGADA)
                {
                    abono = cargo;
                    acumuladoPendiente = 0;
                    fechaPago = item.fechaPago.ToString("dd/MM/yyyy");
                }
                if (item.estatusFactura == EstatusPagoLiquidacion.PENDIENTE)
                {
                    abono = 0;
                }
                // dias is rewritten on the caller's PagoLiquidacion. Negative values become 0 and
                // 0 becomes 1, so a document due today prints 1 day.
                if (item.dias < 0)
                {
                    item.dias = 0;
                }//por vencer
                else if(item.dias == 0)
                {
                    item.dias = 1;
                }//vence hoy
                dataTableFacturasProveedor.Rows.Add(
                    item.fechaFactura.ToString("dd/MM/yyyy"), item.factura, item.origen, item.estatusFactura.ToString(),
                    item.fechaVencimiento.ToString("dd/MM/yyyy"), item.dias, cargo, abono, acumuladoPendiente,
                    item.descripcionProveedor, fechaPago
                );
            }
            
            dataSet.Tables.Add(dataTableFacturasProveedor);
            return dataSet;
        }

        /// <summary>
        /// Builds the "ImpresionCreditos" DataSet: one header row with the client and today's date,
        /// and one row per selected grid row. The grid must contain the cells colFolio,
        /// colFechaOrigen, conMonto and colComentarios, each with a non-null Value.
        /// </summary>
        public static DataSet impresionCreditos(string cliente, List<DataGridViewRow> listaCreditos)
        {
            DataSet dataSet = new DataSet("ImpresionCreditos");
            DataTable dataTableEncabezado = new DataTable("tablaEncabezado");
            dataTableEncabezado.Columns.Add("cliente", typeof(string));
            dataTableEncabezado.Columns.Add("fecha", typeof(string));

            dataTableEncabezado.Rows.Add(
                cliente,
                DateTime.Now.ToString("dd/MM/yyyy")
                );

            DataTable dataTableRegistros = new DataTable("tablaRegistros");
            dataTableRegistros.Columns.Add("folio", typeof(string));
            dataTableRegistros.Columns.Add("fecha", typeof(string));
            dataTableRegistros.Columns.Add("monto", typeof(double));
            dataTableRegistros.Columns.Add("comentarios", typeof(string));

            // colFolio must parse as an integer and prints padded, for example 42 prints as
            // "00042". The amount prints as its absolute value, so -250 prints as 250. The parsed
            // date is stored in a string column as text.
            foreach (var registro in listaCreditos)
            {
                dataTableRegistros.Rows.Add(
                    int.Parse(registro.Cells["colFolio"].Value.ToString()).ToString("00000"),
                    Convert.ToDateTime(registro.Cells["colFechaOrigen"].Value.ToString()),
                    Math.Abs(double.Parse(registro.Cells["conMonto"].Value.ToString())),
                    registro.Cells["colComentarios"].Value.ToString()
                );
            }

            // The header table is added first and the records table second.
            dataSet.Tables.Add(dataTableEncabezado);
            dataSet.Tables.Add(dataTableRegistros);
            return dataSet;
        }
    }
}
