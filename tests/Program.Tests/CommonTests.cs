/*
 * Checks the shared helpers for amounts in words, Excel export, remision print data, catalogs and
 * menus against fixed expected outputs. Each test builds its own input, calls one static helper
 * and compares strings, cell values or DataRow fields, so the tests share no state. Only the Excel
 * test uses the disk: it writes a uniquely named temp file, reads it back with EPPlus and deletes
 * it.
 */
using Common.Cache;
using Common.Entities;
using Common.Utils;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class CommonTests
    {
        [Fact]
        public void numeroALetrasEscribeEnterosYCentavos()
        {
            // The amount is spelled in uppercase words followed by PESOS, and the cents become a
            // two-digit fraction over 100. For 1234.56 that gives the thousands and units in
            // words, then "56 /100".
            Assert.Equal("MIL DOSCIENTOS TREINTA Y CUATRO PESOS 56 /100", Utils.NumeroALetras(1234.56m));
            Assert.Equal("VEINTIUNO PESOS 00 /100", Utils.NumeroALetras(21m));
            // For 2,000,500 there are no thousands, and the expected text keeps a double space
            // after MILLONES. The assertion fixes that exact spacing.
            Assert.Equal("DOS MILLONES  QUINIENTOS PESOS 00 /100", Utils.NumeroALetras(2000500m));
        }

        [Fact]
        public void exportarAExcelEscribeUnaHojaPorTabla()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Creditos de Cliente");
            dt.Columns.Add("tipo");
            dt.Columns.Add("remision", typeof(int));
            dt.Rows.Add("CARGO", 10);
            dt.Rows.Add("ABONO", 11);
            ds.Tables.Add(dt);
            // A GUID file name keeps concurrent runs from overwriting each other in the shared
            // temp folder.
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

            Utils.ExportarAExcel(ds, archivo);

            using (ExcelPackage package = new ExcelPackage(new FileInfo(archivo)))
            {
                // The sheet is looked up by the name the exporter gives it, not by the table name.
                // The table name shows up instead as the title in cell A1.
                ExcelWorksheet hoja = package.Workbook.Worksheets["Credito1"];
                Assert.Equal("Creditos de Cliente", hoja.Cells[1, 1].Value);
                // Column headers are written on row 5 and data starts on row 6. So the second data
                // row's remision value, 11, lands in B7.
                Assert.Equal("tipo", hoja.Cells["A5"].Value);
                Assert.Equal("remision", hoja.Cells["B5"].Value);
                Assert.Equal("CARGO", hoja.Cells["A6"].Value);
                // The value is compared as a double, so the check does not depend on which numeric
                // type the cell holds.
                Assert.Equal(11.0, Convert.ToDouble(hoja.Cells["B7"].Value));
            }
            File.Delete(archivo);
        }

        [Fact]
        public void informacionRemisionArmaEncabezadoYProductos()
        {
            Remision remision = new Remision
            {
                consecutivo = 25,
                numeroImpresion = 1,
                total = 348,
                fechaCreacion = new DateTime(2026, 12, 10, 10, 30, 0),
                fechaEntrega = new DateTime(2026, 12, 11),
                cliente = new Cliente { telefono = "5551234", celular = "5559876" },
                productosRemision = new List<ProductoRemision>
                {
                    new ProductoRemision { idProducto = 1, cantidad = 2, precio = 100, importe = 200, total = 200, descripcion = "cemento", codigoInterno = "CEM" },
                    new ProductoRemision { idProducto = 2, cantidad = 0.5, precio = 296, importe = 148, total = 148, descripcion = "varilla", codigoInterno = "VAR" }
                }
            };
            ImpresionSucursal impresion = new ImpresionSucursal { titulo = "Comercial", abreviatura = "MA" };

            // Most positional arguments are empty strings, false or null. The ones this test
            // depends on are the remision, the "PEDIDO" kind, the branch print settings and the
            // page label "1/1".
            DataSet ds = Impresiones.informacionRemision(remision, "PEDIDO", "Juan Perez", "Calle 1", "", "", false, "", false, null, impresion, null, false, "1/1", false);

            DataRow datos = ds.Tables["dataTableDatosRemision"].Rows[0];
            // The folio joins the consecutive, zero-padded to five digits, with the print number:
            // 25 and 1 give "00025-1". folio2 puts a "P-" prefix before the padded consecutive.
            Assert.Equal("00025-1", datos["folio"]);
            Assert.Equal("P-00025", datos["folio2"]);
            Assert.Equal(348.0, datos["total"]);
            Assert.Equal("Comercial", datos["tituloEmpresa"]);
            DataTable productos = ds.Tables["dataTableProductosRemision"];
            Assert.Equal(2, productos.Rows.Count);
            // Product descriptions are written in uppercase.
            Assert.Equal("CEMENTO", productos.Rows[0]["descripcion"]);
            // A quantity of 0.5 is rendered as the fraction "1/2", not as a decimal.
            Assert.Equal("1/2", productos.Rows[1]["cantidad"]);
            // The row totals, 200 + 148, must add up to the remision total of 348.
            Assert.Equal(348.0, productos.Rows.Cast<DataRow>().Sum(r => (double)r["total"]));
        }

        [Fact]
        public void listasYMenusDanSusCatalogos()
        {
            Assert.Contains(Listas.catalogoModoEnvio(), m => m.idModoEnvio == 4 && m.leyendaModoEnvio == "Firma");
            // The description of connection 100010 starts with a " - " separator before the
            // bracketed label.
            Assert.Equal(" - [Pruebas MA]", Listas.catalogoConexiones().Single(c => c.idSucursal == 100010).descripcion);
            Assert.Equal("Archivo", Menus.getListaMenu()["MNU_ARCH"]);
            // MNU_ARCH_SALIR must be among the menu keys returned as always active.
            Assert.Contains("MNU_ARCH_SALIR", Menus.getListaMenuSiempreActivos());
        }
    }
}
