/*
 * Checks that the Impresiones report builders turn entities, DataTables and grid rows into
 * DataSets whose named tables and columns hold the expected printed values. Each test builds its
 * input in memory, calls one Impresiones method, then reads rows by table and column name and
 * compares them with Assert.Equal, often through valores, which gathers several columns in one
 * call. The constructor starts a session and then overwrites the branch phone and the
 * ImpresionSucursal in UsuarioLoginCache. Header values expected below, such as "Comercial", "MA"
 * and "8110000000", come from that shared static state, which xUnit resets by running the
 * constructor before every test.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    public class ImpresionesTests
    {
        /// <summary>
        /// Fixed creation moment, so every folio, title and date range built from it is the same on
        /// each run.
        /// </summary>
        private static readonly DateTime creacion = new DateTime(2026, 12, 10, 9, 15, 0);

        /// <summary>
        /// Sesion.iniciar runs first and the two assignments follow it, so the cached phone, title
        /// and abbreviation are the ones the assertions expect.
        /// </summary>
        public ImpresionesTests()
        {
            Sesion.iniciar();
            UsuarioLoginCache.sucursalActual.telefono = "8110000000";
            UsuarioLoginCache.impresionSucursal = new ImpresionSucursal { titulo = "Comercial", subTitulo = "Materiales", direccion = "Av. Uno 1", municipio = "Monterrey", rfc = "CEJ010101AAA", abreviatura = "MA" };
        }

        /// <summary>
        /// Returns the cell values in the order the columns are named, so one Assert.Equal on an
        /// object[] checks several columns at once. The comparison is by value and type, so
        /// expected numbers must match the column type: 1400.0 for a double column, 8L for an Int64
        /// one.
        /// </summary>
        private static object[] valores(DataRow fila, params string[] columnas)
        {
            return columnas.Select(c => fila[c]).ToArray();
        }

        [Fact]
        public void informacionTraspasoPaginaLosProductosDeAmbosTraspasos()
        {
            // Only the RFC of the destination is checked; it is expected back as
            // rfcSucursalDestino.
            Sucursal destino = new Sucursal { telefono = "8112222222", rfc = "CEJ020202BBB" };
            // Fourteen products of total 100 each add up to the 1400 header total, and fourteen is
            // one more than the 13 rows a page holds, which forces a second page.
            Traspaso traspaso = new Traspaso
            {
                idTraspaso = 77, consecutivo = 12, numeroImpresion = 2, total = 1400, fechaCreacion = creacion, fechaEntrega = creacion.AddDays(1),
                sucursalOrigen = new Sucursal { descripcion = "Miguel Aleman" }, atendio = "CAJERO1", numeroOrden = 4,
                productosTraspaso = Enumerable.Range(1, 14).Select(i => new ProductoTraspaso { idTraspaso = 77, idProducto = i, cantidad = 1, precio = 100, total = 100, descripcion = "P" + i }).ToList()
            };

            // The last argument, "35 kg", is expected to appear in the header as "Peso aprox.: 35
            // kg".
            DataSet ds = Impresiones.informacionTraspaso(traspaso, destino, "Huinala", "Calle 2", false, "1/1", "", "35 kg");

            DataRow datos = ds.Tables["dataTableDatosTraspaso"].Rows[0];
            // The folio joins consecutivo 12, padded to five digits, with numeroImpresion 2 to
            // give "00012-2"; folio2 prefixes "T-" to the padded consecutivo. tituloEmpresa comes
            // from the cached ImpresionSucursal, not from the traspaso.
            Assert.Equal(new object[] { "Comercial", "00012-2", "T-00012", "Huinala", "CEJ020202BBB", 1400.0, "Miguel Aleman", "Peso aprox.: 35 kg", "Traspaso de Productos Intersucursal" },
                valores(datos, "tituloEmpresa", "folio", "folio2", "sucursalDestino", "rfcSucursalDestino", "total", "sucursalOrigen", "peso", "tituloTraspaso"));
            DataTable productos = ds.Tables["dataTableProductosTraspaso"];
            Assert.Equal(14, productos.Rows.Count);
            // The product rows must add up to the same 1400 that the header reports.
            Assert.Equal(1400.0, productos.Rows.Cast<DataRow>().Sum(r => (double)r["total"]));
            // 13 renglones por hoja
            Assert.Equal(1, productos.Rows[12]["agrupadorPagina"]);
            // Rows are zero-based, so row 12 is the 13th product and still on page 1, and row 13
            // opens page 2.
            Assert.Equal(2, productos.Rows[13]["agrupadorPagina"]);

            // The uniform overload is checked against the same table and column names as the
            // product overload.
            TraspasoUniforme uniformes = new TraspasoUniforme
            {
                idTraspasoUniforme = 8, consecutivo = 3, numeroImpresion = 1, total = 300, fechaCreacion = creacion, sucursalOrigen = new Sucursal { descripcion = "Huinala" },
                productosTraspaso = new List<UniformeTraspaso> { new UniformeTraspaso { idUniformeTraspaso = 1, idTraspasoUniforme = 8, idUniforme = 40, cantidad = 2, precio = 150, total = 300, descripcion = "Camisa" } }
            };

            // With no weight argument, peso is expected empty. The header is expected to hold
            // vieneDeViajes as the string "1" and the title "Traspaso de Uniformes".
            ds = Impresiones.informacionTraspaso(uniformes, destino, "Miguel Aleman", "Calle 1", true, "1/1");

            datos = ds.Tables["dataTableDatosTraspaso"].Rows[0];
            Assert.Equal(new object[] { "T-00003", "1", "", "Traspaso de Uniformes" }, valores(datos, "folio2", "vieneDeViajes", "peso", "tituloTraspaso"));
            DataRow uniforme = ds.Tables["dataTableProductosTraspaso"].Rows.Cast<DataRow>().Single();
            // Each uniform is mapped onto the product columns: idTraspasoUniforme 8 goes to
            // idTraspaso and idUniforme 40 to idProducto, both as Int64.
            Assert.Equal(new object[] { 8L, 40L, 300.0, "Camisa" }, valores(uniforme, "idTraspaso", "idProducto", "total", "descripcion"));
        }

        [Fact]
        public void informacionOrdenCalculaImportesDeTallerYFolioDeTraspaso()
        {
            // One product, 2 units at a purchase price of 116, which the assertions treat as a
            // price that already includes tax.
            Orden orden = new Orden
            {
                consecutivo = 31, tipoOrden = TipoOrden.ORDEN_TALLER, fechaCreacion = creacion,
                productosOrden = new List<ProductoOrden> { new ProductoOrden { idProducto = 5, cantidadSolicitada = 2, precioCompraOrden = 116, descripcion = "Filtro" } }
            };

            // Only "Calle 3" of the passed address is expected in direccion. telefonoSucursal is
            // expected to be the cached branch phone, not the "8113333333" passed here. For a
            // workshop order comentarios stays empty even though "urgente" is passed.
            DataSet ds = Impresiones.informacionOrden(orden, "Refacciones SA", "Calle 3 numero, PROVEEDOR", "11/12/2026", "EMITIDA", "PEDRO GOMEZ", "urgente", "8113333333");

            DataRow datos = ds.Tables["dataTableDatosOrden"].Rows[0];
            Assert.Equal(new object[] { "00031", "No. 00031", "Calle 3", "ORDEN DE COMPRA TALLER", "PEDRO GOMEZ", "", "Partidas: 1", "8110000000", "" },
                valores(datos, "folio", "folio2", "direccion", "textoOrden", "solicita", "autoriza", "partidas", "telefonoSucursal", "comentarios"));
            DataRow producto = ds.Tables["dataTableProductosOrden"].Rows[0];
            // 116 splits into a unit price of 100 plus 16 of tax. importe is 2 × 100 = 200 and
            // total is 2 × 116 = 232.
            Assert.Equal(new object[] { 100.0, 16.0, 200.0, 232.0 }, valores(producto, "precioUnitario", "iva", "importe", "total"));

            // Changing only the order type switches the folio to the cached abbreviation plus the
            // padded consecutivo ("MA-00031") and lets the comments through.
            orden.tipoOrden = TipoOrden.ORDEN_TRASPASO;
            datos = Impresiones.informacionOrden(orden, "Huinala", "Calle 2", "11/12/2026", "EMITIDA", "", "urgente").Tables["dataTableDatosOrden"].Rows[0];
            Assert.Equal(new object[] { "MA-00031", "ORDEN DE TRASPASO", "urgente" }, valores(datos, "folio", "textoOrden", "comentarios"));
        }

        [Fact]
        public void informacionRemisionDeRentaCobraElRestanteDelEnvio()
        {
            // Quantity 0.5 is expected to print as "1/2", and the branch id 100010 is expected to
            // be copied onto each product row.
            Renta renta = new Renta
            {
                consecutivo = 8, numeroImpresion = 1, total = 900, fechaCreacion = creacion, fechaInicio = creacion.AddDays(2), recibe = "Luis", atiende = "CAJERO1",
                cliente = new Cliente { telefono = "5551", celular = "5552" }, sucursal = new Sucursal { idSucursal = 100010 }, esTransferencia = true,
                productosRenta = new List<ProductoRenta> { new ProductoRenta { idProducto = 3, cantidad = 0.5, precio = 900, importe = 900, total = 900, descripcion = "Andamio" } }
            };
            // Partial-payment shipment: 400 already paid and 500 left. The header is expected to
            // show the 500 as its total under "Cobrar:" and the 400 under "Abonado:".
            Envio envio = new Envio { modoEnvio = new CatalogoModoEnvio { idModoEnvio = (int)ModoEnvio.ENVIO_PAGO_PARCIAL }, abono = 400, restante = 500 };
            // The address has an empty phone, so telefono is expected from the client ("5551")
            // while celular comes from the address ("5559").
            Domicilio domicilio = new Domicilio { telefono = "", celular = "5559" };
            ImpresionSucursal impresion = UsuarioLoginCache.impresionSucursal;

            // esTransferencia on the rental is expected to produce textoAdicional "Transferencia".
            // folio is "00008-1" and folio2 is "A-00008".
            DataSet ds = Impresiones.informacionRemision(renta, "PEDIDO", "Obra Norte", "Calle 9", "", "", true, "Pago Parcial", false, envio, impresion, domicilio);

            DataRow datos = ds.Tables["dataTableDatosRemision"].Rows[0];
            Assert.Equal(new object[] { "00008-1", "A-00008", "5551", "5559", "Pago Parcial", "FRENTE", 500.0, "Abonado:", 400.0, "Cobrar:", "MA", "Transferencia" },
                valores(datos, "folio", "folio2", "telefono", "celular", "leyendaEstatus", "esFrente", "total", "textoAbono", "montoAbonado", "textoTotal", "abreviatura", "textoAdicional"));
            DataRow producto = ds.Tables["dataTableProductosRemision"].Rows[0];
            Assert.Equal(new object[] { "1/2", 900.0, 100010L }, valores(producto, "cantidad", "total", "idSucursal"));

            // envío solo para cobro y montos en ceros
            envio.tipo = TipoEnvio.PARA_COBRO;
            // With a collection-only shipment and the flag before envio set to true, the legend
            // becomes "Solo para Cobro" and the amounts drop to zero. With no address, celular
            // falls back to the client's "5552".
            datos = Impresiones.informacionRemision(renta, "PEDIDO", "Obra Norte", "Calle 9", "", "", true, "Pago Parcial", true, envio, impresion, null).Tables["dataTableDatosRemision"].Rows[0];
            Assert.Equal(new object[] { "Solo para Cobro", 0.0, 0.0, "5552" }, valores(datos, "leyendaEstatus", "total", "montoAbonado", "celular"));

            // 13 renglones por hoja
            renta.productosRenta = Enumerable.Range(1, 14).Select(i => new ProductoRenta { idProducto = i, cantidad = 1, precio = 100, total = 100, descripcion = "P" + i }).ToList();
            // Fourteen rentals reuse the 13-rows-per-page grouping checked for transfers.
            DataTable productos = Impresiones.informacionRemision(renta, "PEDIDO", "Obra Norte", "Calle 9", "", "", true, "Pago Parcial", false, envio, impresion, domicilio).Tables["dataTableProductosRemision"];
            Assert.Equal(1, productos.Rows[12]["agrupadorPagina"]);
            Assert.Equal(2, productos.Rows[13]["agrupadorPagina"]);
        }

        [Fact]
        public void informacionFrenteSumaPorModoDeEnvioYRestaCancelados()
        {
            // Input is out of consecutivo order and holds a row with idRemision -1. Only three
            // rows, sorted 10, 20, 30, are expected back, so the -1 row does not reach the table.
            List<CatalogoEnvio> envios = new List<CatalogoEnvio>
            {
                new CatalogoEnvio { idRemision = 3, consecutivo = 30, idSucursal = 100020, modoEnvio = "Firma", total = 700, estatus = FlujoPedido.ENTREGADO },
                new CatalogoEnvio { idRemision = 1, consecutivo = 10, idSucursal = 100010, modoEnvio = "Por Cobrar", total = 300, restante = 300, estatus = FlujoPedido.EN_RUTA },
                new CatalogoEnvio { idRemision = 2, consecutivo = 20, idSucursal = 100010, modoEnvio = "Pago Parcial", total = 500, abono = 200, restante = 300, estatus = FlujoPedido.CANCELADO },
                new CatalogoEnvio { idRemision = -1, consecutivo = 40, idSucursal = 100010, modoEnvio = "Firma", total = 99 }
            };

            // The report total is passed as a number and expected as the string "1000";
            // usuarioImpresion comes from the session.
            DataSet ds = Impresiones.informacionFrente(envios, creacion, creacion.AddDays(6), 1000);

            Assert.Equal("1000", ds.Tables["DataTableEncabezadoFrentes"].Rows[0]["totalReporte"]);
            Assert.Equal("CAJERO1", ds.Tables["DataTableEncabezadoFrentes"].Rows[0]["usuarioImpresion"]);
            DataTable frentes = ds.Tables["DataTableFrentes"];
            Assert.Equal(new[] { "00010", "00020", "00030" }, frentes.Rows.Cast<DataRow>().Select(r => (string)r["consecutivo"]));
            // The "Por Cobrar" shipment prints total and abono as 0 with restante 300 and
            // estatusTmp 1.
            Assert.Equal(new object[] { 0.0, 0.0, 300.0, 1 }, valores(frentes.Rows[0], "total", "abono", "restante", "estatusTmp"));
            // The cancelled partial-payment row is expected with abono and restante negated (-200,
            // -300), abonoTmp 0 and estatusTmp 0, so it subtracts from the sums.
            Assert.Equal(new object[] { -200.0, -300.0, 0.0, 0 }, valores(frentes.Rows[1], "abono", "restante", "abonoTmp", "estatusTmp"));
            // The delivered "Firma" shipment carries its 700 in totalTmp.
            Assert.Equal(700.0, frentes.Rows[2]["totalTmp"]);
        }

        [Fact]
        public void informacionVentaDiariaSeparaContadoCreditoYCanceladas()
        {
            // Columns added without a type are string columns, so every amount below is given as
            // text and parsed by the method.
            DataTable ventas = new DataTable();
            foreach (string columna in new[] { "fechaCreacion", "consecutivo", "total", "pagado", "montoPagado", "porCobrar", "modoEnvio", "tipo", "estatus", "formaPago", "usuarioReportar", "fechaPago", "fechaCancelacion" })
            {
                ventas.Columns.Add(columna);
            }
            ventas.Rows.Add("2026-12-10", "1", "100", "0", "100", "0", "0", "Contado", "PAGADO", "EFECTIVO", "CAJERO1", "2026-12-10", "");
            ventas.Rows.Add("2026-12-10", "2", "250", "0", "0", "0", "0", "Crédito", "GUARDADO", "", "CAJERO1", "0001-01-01", "");
            ventas.Rows.Add("2026-12-10", "3", "500", "200", "200", "300", ((int)ModoEnvio.ENVIO_PAGO_PARCIAL).ToString(), "Contado", "PAGADO", "EFECTIVO", "CAJERO1", "2026-12-10", "");
            ventas.Rows.Add("2026-12-10", "4", "80", "0", "0", "0", "0", "Contado", "CANCELADO", "", "CAJERO1", "0001-01-01", "2026-12-10 12:00:00");
            // This cancelled sale falls outside the report range and is expected to be left out.
            ventas.Rows.Add("2026-12-01", "5", "90", "0", "0", "0", "0", "Contado", "CANCELADO", "", "CAJERO1", "0001-01-01", "2026-12-01 12:00:00");
            // The range covers the creation day of the first four rows but not of the fifth.
            ReporteDTO reporte = new ReporteDTO { fechaInicio = new DateTime(2026, 12, 9), fechaFin = new DateTime(2026, 12, 10) };

            DataSet ds = Impresiones.informacionVentaDiaria(ventas, reporte);

            DataRow encabezado = ds.Tables["DataTableEncabezadoReporte"].Rows[0];
            Assert.Equal("REPORTE DIARIO Y CONTROL DE PAGOS DEL " + reporte.fechaInicio.ToShortDateString() + " AL " + reporte.fechaFin.ToShortDateString(), encabezado["subTitulo"]);
            Assert.Equal(new[] { reporte.fechaInicio, reporte.fechaFin }, new[] { Convert.ToDateTime(encabezado["fechaInicio"]), Convert.ToDateTime(encabezado["fechaFin"]) });
            DataTable filas = ds.Tables["DataTableVentas"];
            // Expected output, in input order: cash sale total 100; credit sale total 0 with
            // credito 250; partial sale total 200 (only what was paid) with porCobrar 300; the
            // same-day cancellation keeps its 80 but has sumar "NO".
            Assert.Equal(new[] { "1", "2", "3", "4" }, filas.Rows.Cast<DataRow>().Select(r => (string)r["consecutivo"]));
            Assert.Equal(new[] { 100.0, 0.0, 200.0, 80.0 }, filas.Rows.Cast<DataRow>().Select(r => (double)r["total"]));
            Assert.Equal(new[] { 0.0, 250.0, 0.0, 0.0 }, filas.Rows.Cast<DataRow>().Select(r => (double)r["credito"]));
            Assert.Equal(300.0, filas.Rows[2]["porCobrar"]);
            Assert.Equal(new[] { "si", "si", "si", "NO" }, filas.Rows.Cast<DataRow>().Select(r => (string)r["sumar"]));
            // A payment date at the DateTime minimum is expected to print as empty.
            Assert.Equal("", filas.Rows[1]["fechaPago"]);
        }

        [Fact]
        public void informacionCobrosTitulaElRango()
        {
            DataTable cobros = new DataTable("consulta");
            cobros.Columns.Add("usuario");
            cobros.Columns.Add("monto", typeof(double));
            cobros.Rows.Add("CAJERO1", 350.0);

            // The header is expected to name the range as "del <start> al <end>".
            DataSet ds = Impresiones.informacionCobros(cobros, creacion, creacion.AddDays(3));

            Assert.Equal("Reporte de cobros por usuario del " + creacion.ToShortDateString() + " al " + creacion.AddDays(3).ToShortDateString(), ds.Tables["encabezadoReporte"].Rows[0]["rangoFecha"]);
            Assert.Equal(350.0, ds.Tables["cobroUsuario"].Rows[0]["monto"]);
            // A copy is passed so the second call does not reuse the table handed to the first.
            // With equal start and end dates the "al" part is expected to be dropped.
            Assert.Equal("Reporte de cobros por usuario del " + creacion.ToShortDateString(),
                Impresiones.informacionCobros(cobros.Copy(), creacion, creacion).Tables["encabezadoReporte"].Rows[0]["rangoFecha"]);
        }

        [Fact]
        public void informacionProveedorFacturasAcumulaLoPendiente()
        {
            // One paid invoice and two pending ones. Pending invoices add to acumuladoPendiente,
            // and a paid one adds nothing.
            List<PagoLiquidacion> facturas = new List<PagoLiquidacion>
            {
                new PagoLiquidacion { factura = "A-1", importe = 1000, estatusFactura = EstatusPagoLiquidacion.PAGADA, fechaPago = new DateTime(2026, 12, 5), dias = 3, descripcionProveedor = "Aceros" },
                new PagoLiquidacion { factura = "A-2", importe = 600, estatusFactura = EstatusPagoLiquidacion.PENDIENTE, dias = -4, descripcionProveedor = "Aceros" },
                new PagoLiquidacion { factura = "A-3", importe = 250, estatusFactura = EstatusPagoLiquidacion.PENDIENTE, dias = 0, descripcionProveedor = "Aceros" }
            };

            DataTable tabla = Impresiones.informacionProveedorFacturas(facturas).Tables["informacionFacturaProveedor"];

            // A paid invoice shows its importe as both cargo and abono, leaves 0 pending, and
            // prints its payment date as day/month/year.
            Assert.Equal(new object[] { "PAGADA", 1000.0, 1000.0, 0.0, "05/12/2026", "3" }, valores(tabla.Rows[0], "estatus", "cargo", "abono", "acumuladoPendiente", "fechaPago", "diasVencido"));
            // The pending 600 gives abono 0 and acumulado 600. An unset payment date prints as
            // empty and dias -4 is expected as "0".
            Assert.Equal(new object[] { 0.0, 600.0, "", "0" }, valores(tabla.Rows[1], "abono", "acumuladoPendiente", "fechaPago", "diasVencido"));
            // dias 0 is expected to print as "1".
            Assert.Equal("1", tabla.Rows[2]["diasVencido"]);
        }

        [Fact]
        public void informacionProveedorFacturasNoAbonaLaFacturaCancelada()
        {
            List<PagoLiquidacion> facturas = new List<PagoLiquidacion>
            {
                new PagoLiquidacion { factura = "F-13", importe = 900, estatusFactura = EstatusPagoLiquidacion.PAGADA },
                new PagoLiquidacion { factura = "F-14", importe = 500, estatusFactura = EstatusPagoLiquidacion.CANCELADA }
            };

            DataTable tabla = Impresiones.informacionProveedorFacturas(facturas).Tables["informacionFacturaProveedor"];

            // A cancelled invoice is expected to record no abono, even though it follows a paid
            // one.
            Assert.Equal(0.0, tabla.Rows[1]["abono"]);
        }

        [Fact]
        public void impresionCreditosTomaLosRenglonesSeleccionados()
        {
            // AllowUserToAddRows is off so Rows holds only the two added rows, without the
            // trailing empty new row.
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            foreach (string columna in new[] { "colFolio", "colFechaOrigen", "conMonto", "colComentarios" })
            {
                grid.Columns.Add(columna, columna);
            }
            grid.Rows.Add("12", new DateTime(2026, 11, 30).ToString(), "-450.5", "abono");
            grid.Rows.Add("13", new DateTime(2026, 12, 1).ToString(), "200", "cargo");

            // Every row of the grid is passed as the selected rows.
            DataSet ds = Impresiones.impresionCreditos("Juan Perez", grid.Rows.Cast<DataGridViewRow>().ToList());

            Assert.Equal("Juan Perez", ds.Tables["tablaEncabezado"].Rows[0]["cliente"]);
            DataTable registros = ds.Tables["tablaRegistros"];
            // The folio is padded to "00012", the negative "-450.5" is expected as the positive
            // 450.5, and the columns come in the order folio, date, amount, comments.
            Assert.Equal(new object[] { "00012", new DateTime(2026, 11, 30).ToString(), 450.5, "abono" }, registros.Rows[0].ItemArray);
            // 450.5 + 200 = 650.5, so both amounts are expected as positive numbers.
            Assert.Equal(650.5, registros.Rows.Cast<DataRow>().Sum(r => (double)r["monto"]));
        }
    }
}
