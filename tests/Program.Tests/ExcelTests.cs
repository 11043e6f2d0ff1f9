/*
 * Checks the Excel exports in Utils by writing each workbook to a temporary file and reopening it
 * with EPPlus. The tests then inspect sheet names, cell values, formulas, number formats, merges,
 * validations and charts. Small DataTable builders turn column specs and row arrays into the
 * inputs the exports expect. The constructor starts a session and sets the branch configuration
 * entry that supplies report headers. Dispose deletes the file, and xUnit runs each test on its
 * own instance, so each test gets its own file name.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Utils;
using Common.ValueObjects;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Program.Tests
{
    public class ExcelTests : IDisposable
    {
        /// <summary>
        /// A new GUID name per instance keeps tests from sharing a file.
        /// </summary>
        private readonly string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

        public ExcelTests()
        {
            Sesion.iniciar();
            // Report headers read encabezadoSucursalReportes from this configuration, and the
            // header assertions compare against the value set here.
            UsuarioLoginCache.sucursalActual.configuracion = new CatalogoConfiguracionSucursal
            {
                valoresConfiguracion = new Dictionary<string, string> { { "encabezadoSucursalReportes", "COMERCIAL EJEMPLO MA" } }
            };
        }

        public void Dispose()
        {
            File.Delete(archivo);
        }

        /// <summary>
        /// Each column spec is either name or name:Type, with the type resolved as System.Type;
        /// without a suffix the column is a string. For example, total:Double gives a System.Double
        /// column named total. Rows are added as given, in column order.
        /// </summary>
        private static DataTable tabla(string nombre, string[] columnas, params object[][] filas)
        {
            DataTable dt = new DataTable(nombre);
            foreach (string columna in columnas)
            {
                string[] partes = columna.Split(':');
                dt.Columns.Add(partes[0], partes.Length > 1 ? Type.GetType("System." + partes[1]) : typeof(string));
            }
            foreach (object[] fila in filas)
            {
                dt.Rows.Add(fila);
            }
            return dt;
        }

        // tabla de n columnas numéricas c1..cn, una fila por producto
        private static DataTable tablaNumerica(string nombre, int columnas, params double[] primeraColumna)
        {
            DataTable dt = tabla(nombre, Enumerable.Range(1, columnas).Select(i => "c" + i + ":Double").ToArray());
            foreach (double valor in primeraColumna)
            {
                // Column 1 takes the given value and every other column i holds i itself, so with
                // 3 columns and a value of 101 the row is 101, 2, 3.
                dt.Rows.Add(Enumerable.Range(1, columnas).Select(i => (object)(i == 1 ? valor : i)).ToArray());
            }
            return dt;
        }

        // datos del calculador: un producto (c1 = 1, 2, …) por proveedor indicado, y el calendario de compras
        private static DataSet datosCalculador(int[] idProveedores, params object[][] compras)
        {
            // Product i gets c1 = i, and an idProveedor column after c25 assigns it to the
            // provider at the same position. With providers 5, 5, 6, the first two products belong
            // to provider 5.
            DataTable principal = tablaNumerica("informacionPrincipal", 25, Enumerable.Range(1, idProveedores.Length).Select(i => (double)i).ToArray());
            principal.Columns.Add("idProveedor", typeof(int));
            for (int i = 0; i < idProveedores.Length; i++)
            {
                principal.Rows[i]["idProveedor"] = idProveedores[i];
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(principal);
            // The calendar lists providers by id, name and day. A provider with no products can
            // appear here, and a provider with products can be missing.
            ds.Tables.Add(tabla("proveedorCompras", new[] { "idCalendarioCompras:Int32", "idProveedor:Int32", "nombreProveedor", "dia" }, compras));
            return ds;
        }

        private ExcelWorkbook libro()
        {
            // Opens the written file afresh, so the assertions see what was saved rather than
            // in-memory state.
            return new ExcelPackage(new FileInfo(archivo)).Workbook;
        }

        [Fact]
        public void exportarAExcelConPeriodoEscribeUnaHojaPorTablaConSuTotal()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(tabla("Ventas", new[] { "folio", "cliente", "total:Double" }, new object[] { "R-1", "Juan", 100.5 }, new object[] { "R-2", "Ana", 200.0 }));
            ds.Tables.Add(tabla("Cobros", new[] { "folio", "forma", "monto:Double" }, new object[] { "C-1", "EFECTIVO", 50.0 }));

            // Headers go in row 1 and data from row 2, and each sheet gets a SUM row right below
            // its data. Two rows give SUM(C2:C3) in C4; one row gives SUM(C2:C2) in C3.
            Utils.ExportarAExcel(ds, archivo, "Diciembre");

            ExcelWorkbook wb = libro();
            Assert.Equal(new[] { "Ventas", "Cobros" }, wb.Worksheets.Select(h => h.Name));
            ExcelWorksheet ventas = wb.Worksheets["Ventas"];
            Assert.Equal("cliente", ventas.Cells["B1"].Value);
            Assert.Equal("Ana", ventas.Cells["B3"].Value);
            Assert.Equal(100.5, ventas.Cells["C2"].Value);
            Assert.Equal("SUM(C2:C3)", ventas.Cells["C4"].Formula);
            Assert.Equal(Utils.formatoContabilidadExcel, ventas.Cells["C4"].Style.Numberformat.Format);
            Assert.Equal("SUM(C2:C2)", wb.Worksheets["Cobros"].Cells["C3"].Formula);
        }

        [Fact]
        public void exportarAExcelEntregasFormateaLosImportes()
        {
            DataSet ds = new DataSet();
            // Uses a DateTime column and a numeric amount. The sheet is named after the table, and
            // amounts get the accounting format.
            ds.Tables.Add(tabla("Asesor Juan", new[] { "fecha:DateTime", "remision", "importe:Double" }, new object[] { new DateTime(2026, 12, 1), "R-7", 320.0 }));

            Utils.ExportarAExcelEntregas(ds, archivo, "Diciembre");

            ExcelWorksheet hoja = libro().Worksheets.Single();
            Assert.Equal("Asesor Juan", hoja.Name);
            Assert.Equal(new object[] { "fecha", "remision", "importe" }, new[] { hoja.Cells["A1"].Value, hoja.Cells["B1"].Value, hoja.Cells["C1"].Value });
            Assert.Equal("R-7", hoja.Cells["B2"].Value);
            Assert.Equal(320.0, hoja.Cells["C2"].Value);
            Assert.Equal(Utils.formatoContabilidadExcel, hoja.Cells["C2"].Style.Numberformat.Format);
        }

        [Fact]
        public void exportarAExcelFormatoConteoDejaLaDiferenciaPorCalcular()
        {
            DataTable dt = tabla("conteo", new[] { "codigo", "descripcion", "sistema", "fisico", "unidad", "diferencia" },
                new object[] { "CEM", "Cemento", "10", "", "BULTO", "" }, new object[] { "VAR", "Varilla", "5", "", "PZA", "" });

            // The layout puts the configured header in A1, the title in A4, column headers in row
            // 5 and data from row 6. The difference column gets a formula of physical minus system
            // count, with an empty cell taken as 0.
            Utils.ExportarAExcelFormatoConteo(dt, archivo, "Conteo semana 50");

            ExcelWorksheet hoja = libro().Worksheets["Productos"];
            Assert.Equal("COMERCIAL EJEMPLO MA", hoja.Cells["A1"].Value);
            Assert.Equal("Conteo semana 50", hoja.Cells["A4"].Value);
            Assert.Equal("descripcion", hoja.Cells["B5"].Value);
            Assert.Equal("Varilla", hoja.Cells["B7"].Value);
            Assert.Equal("value(if(len(D7)=0,0,D7))-value(if(len(C7)=0,0,C7))", hoja.Cells["F7"].Formula);
        }

        [Fact]
        public void exportarAExcelKardexQuitaLasColumnasInternasYPonePeriodoYProducto()
        {
            // The idProducto column is expected to be dropped from the output, which shifts fecha
            // to column A.
            DataTable dt = tabla("kardex", new[] { "idProducto:Int64", "fecha:DateTime", "descripcion", "movimiento", "entrada:Double", "salida:Double", "existencia:Double" },
                new object[] { 9L, new DateTime(2026, 12, 2), "CEMENTO", "VENTA", 0.0, 3.0, 7.0 });

            // C2 joins the configured header, the report name and the period on separate lines.
            // The product goes in row 9, headers in row 10 and data from row 11, and the two
            // bitmaps become the two drawings.
            Utils.ExportarAExcelKardex(dt, archivo, "Del 01/12/2026 al 10/12/2026", "CEM - CEMENTO", new Bitmap(20, 10), new Bitmap(10, 10));

            ExcelWorksheet hoja = libro().Worksheets["Productos"];
            Assert.Equal("COMERCIAL EJEMPLO MA\nReporte de Movimientos\nDel 01/12/2026 al 10/12/2026", hoja.Cells["C2"].Value);
            Assert.Equal("Producto:", hoja.Cells["A9"].Value);
            Assert.Equal("CEM - CEMENTO", hoja.Cells["B9"].Value);
            Assert.Equal(new object[] { "fecha", "descripcion", "movimiento", "entrada", "salida", "existencia" }, Enumerable.Range(1, 6).Select(c => hoja.Cells[10, c].Value));
            Assert.Equal(new DateTime(2026, 12, 2), hoja.Cells["A11"].GetValue<DateTime>());
            Assert.Equal("dd/mm/yyyy", hoja.Cells["A11"].Style.Numberformat.Format);
            Assert.Equal(3.0, hoja.Cells["E11"].Value);
            Assert.Equal(2, hoja.Drawings.Count);
        }

        [Fact]
        public void exportarExcelCalculadorReporteAgregaDecisionYFormulas()
        {
            DataTable dt = tablaNumerica("calculador", 20, 101, 102);

            // The title goes in A1 and the DECISION DE COMPRA label in P3, with headers in row 4
            // and data from row 5, so the second product sits in A6. The decision column gets a
            // list validation fed from A2:A3 of the very hidden Validaciones sheet, where A3 holds
            // NO.
            Utils.exportarExcelCalculadorReporte(dt, archivo, "semanal");

            ExcelWorkbook wb = libro();
            ExcelWorksheet hoja = wb.Worksheets["Productos"];
            Assert.Equal("COMERCIAL EJEMPLO MA\nCalculador de Compras", hoja.Cells["A1"].Value);
            Assert.Equal("DECISION DE COMPRA", hoja.Cells["P3"].Value);
            Assert.Equal("c20", hoja.Cells["T4"].Value);
            Assert.Equal(102.0, hoja.Cells["A6"].Value);
            Assert.False(string.IsNullOrEmpty(hoja.Cells["O6"].Formula));
            Assert.Equal("=Validaciones!$A$2:$A$3", ((OfficeOpenXml.DataValidation.ExcelDataValidationList)hoja.DataValidations.Single()).Formula.ExcelFormula);
            Assert.Equal(eWorkSheetHidden.VeryHidden, wb.Worksheets["Validaciones"].Hidden);
            Assert.Equal("NO", wb.Worksheets["Validaciones"].Cells["A3"].Value);
        }

        [Fact]
        public void exportarExcelCalculadorReporteNuevoHaceHojasPorProveedorYCalendario()
        {
            // Providers 5, 5 and 6 own products 1 to 3. The calendar has provider 5 and provider
            // 7, which owns no products.
            DataSet ds = datosCalculador(new[] { 5, 5, 6 }, new object[] { 1, 5, "Aceros del Norte S.A.", "LUNES" }, new object[] { 2, 7, "Sin Productos", "MARTES" });

            Utils.exportarExcelCalculadorReporteNuevo(ds, archivo, "semanal");

            ExcelWorkbook wb = libro();
            // Expected sheets are the full calculator, the validation list, a product sheet and an
            // order sheet for provider 5 only, and the calendar. Provider 6 has no calendar entry
            // and provider 7 has no products, so neither gets sheets. The product sheet name is
            // upper case with spaces and dots turned into underscores; the order sheet is prefixed
            // O_ and in lower case.
            Assert.Equal(new[] { "CALCULADOR", "Validaciones", "ACEROS_DEL_NORTE_S_A", "O_aceros_del_norte_s_a", "CALENDARIO" }, wb.Worksheets.Select(h => h.Name));
            Assert.Equal(3.0, wb.Worksheets["CALCULADOR"].Cells["A4"].Value);
            ExcelWorksheet proveedor = wb.Worksheets["ACEROS_DEL_NORTE_S_A"];
            // formato de moneda en la columna C de las filas de datos, desde la fila 2
            Assert.Equal(new[] { "$#,##0.00", "$#,##0.00", "$#,##0.00", "General" }, new[] { "C2", "C3", "C4", "C5" }.Select(c => wb.Worksheets["CALCULADOR"].Cells[c].Style.Numberformat.Format));
            Assert.Equal(new[] { "$#,##0.00", "$#,##0.00", "General" }, new[] { "C2", "C3", "C4" }.Select(c => proveedor.Cells[c].Style.Numberformat.Format));
            // The provider sheet has the 25 c columns but not idProveedor. Its rows are products 1
            // and 2 only, and column X refers to the order sheet by name.
            Assert.Equal("c25", proveedor.Cells["Y1"].Value);
            Assert.Equal(2.0, proveedor.Cells["A3"].Value);
            Assert.Null(proveedor.Cells["A4"].Value);
            Assert.Contains("O_aceros_del_norte_s_a", proveedor.Cells["X2"].Formula);
            Assert.Equal(new object[] { "codigo", "cantidad", "comentarios" }, Enumerable.Range(1, 3).Select(c => wb.Worksheets["O_aceros_del_norte_s_a"].Cells[1, c].Value));
            ExcelWorksheet calendario = wb.Worksheets["CALENDARIO"];
            // The calendar keeps every entry, including the provider without products in row 3.
            Assert.Equal(new object[] { "nombreProveedor", "dia" }, new[] { calendario.Cells["A1"].Value, calendario.Cells["B1"].Value });
            Assert.Equal("Sin Productos", calendario.Cells["A3"].Value);
        }

        [Fact]
        public void exportarExcelCalculadorReporteNuevoDistingueProveedoresDeNombreParecido()
        {
            // Two provider names that share their first 27 characters once converted.
            DataSet ds = datosCalculador(new[] { 5, 6 }, new object[] { 1, 5, "Materiales y Construcciones del Norte", "LUNES" }, new object[] { 2, 6, "Materiales y Construcciones del Sur", "LUNES" });

            Utils.exportarExcelCalculadorReporteNuevo(ds, archivo, "semanal");

            ExcelWorkbook wb = libro();
            // The first provider keeps the 27-character name. The second, which would collide, is
            // cut shorter and gets an underscore plus its id 6, so the two sheet names differ. The
            // order sheets use the same names with the O_ prefix in lower case.
            Assert.Equal(new[] { "CALCULADOR", "Validaciones", "MATERIALES_Y_CONSTRUCCIONES", "O_materiales_y_construcciones", "MATERIALES_Y_CONSTRUCCIONE_6", "O_materiales_y_construccione_6", "CALENDARIO" }, wb.Worksheets.Select(h => h.Name));
            Assert.Equal(2.0, wb.Worksheets["MATERIALES_Y_CONSTRUCCIONE_6"].Cells["A2"].Value);
            // The formula quotes the order sheet name.
            Assert.Contains("'O_materiales_y_construccione_6'", wb.Worksheets["MATERIALES_Y_CONSTRUCCIONE_6"].Cells["X2"].Formula);
        }

        // exportarOrdenTaller y exportarEncuesta son privadas y nada del proyecto las llama: se invocan por reflexión
        private static void invocar(string metodo, params object[] argumentos)
        {
            // Looks up a static non-public method by name. Exceptions thrown inside arrive wrapped
            // in TargetInvocationException.
            typeof(Utils).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, argumentos);
        }

        [Fact]
        public void exportarOrdenTallerCombinaLasFilasDeUnaMismaOrden()
        {
            // Orden, then c2 to c17, then two trailing helper columns.
            string[] columnas = new[] { "Orden" }.Concat(Enumerable.Range(2, 16).Select(i => "c" + i)).Concat(new[] { "codigoFallaOrdenar", "bordeValidar" }).ToArray();
            DataTable dt = tabla("ordenes", columnas);
            // Two rows share order OT-1 and one is OT-2; every cell holds order.column, so values
            // differ from row to row.
            foreach (string orden in new[] { "OT-1", "OT-1", "OT-2" })
            {
                dt.Rows.Add(new object[] { orden }.Concat(Enumerable.Range(2, 16).Select(i => (object)(orden + "." + i))).Concat(new object[] { "F1", orden }).ToArray());
            }

            invocar("exportarOrdenTaller", dt, archivo, "Ordenes", new string[0]);

            ExcelWorksheet hoja = libro().Worksheets["Ordenes"];
            // The two helper columns are not written, leaving 17 columns that end at c17 in column
            // Q.
            Assert.Equal(17, hoja.Dimension.End.Column);
            Assert.Equal("c17", hoja.Cells["Q1"].Value);
            Assert.Equal("OT-2", hoja.Cells["A4"].Value);
            // Rows 2 and 3 of OT-1 are merged in columns A and Q but not in K, and K2 gets a thick
            // top border on the order's first row.
            Assert.Contains("A2:A3", hoja.MergedCells);
            Assert.Contains("Q2:Q3", hoja.MergedCells);
            Assert.DoesNotContain("K2:K3", hoja.MergedCells);
            Assert.Equal(OfficeOpenXml.Style.ExcelBorderStyle.Thick, hoja.Cells["K2"].Style.Border.Top.Style);
        }

        [Fact]
        public void exportarEncuestaGraficaCadaPregunta()
        {
            DataTable dt = tabla("encuesta", new[] { "Su pedido llego a tiempo", "Los productos son los correctos", "Las cantidades son las correctas", "Descarga con danos", "Calificacion general" },
                new object[] { "SI", "SI", "SI", "NO", "10" }, new object[] { "NO", "SI", "SI", "NO", "8" }, new object[] { "SI", "SI", "NO", "NO", "10" });

            // Headers go in row 9 and answers from row 10, so E11 is the second answer to the last
            // question. Each question gets a pie chart titled with its text and fed by a small
            // tally table.
            invocar("exportarEncuesta", dt, archivo, "Entregas", new Bitmap(20, 10), new Bitmap(10, 10), TipoEncuesta.ENTREGA);

            ExcelWorksheet hoja = libro().Worksheets["Entregas"];
            Assert.Equal("Su pedido llego a tiempo", hoja.Cells["A9"].Value);
            Assert.Equal("8", hoja.Cells["E11"].Value);
            List<ExcelChart> graficas = hoja.Drawings.OfType<ExcelChart>().ToList();
            Assert.Equal(new[] { "Su pedido llego a tiempo", "Los productos son los correctos", "Las cantidades son las correctas", "Descarga con danos", "Calificacion general" }, graficas.Select(g => g.Title.Text));
            Assert.All(graficas, g => Assert.Equal(eChartType.Pie, g.ChartType));
            // tabla de la primera gráfica (fila 10, columna 5 + 2): SI 2, NO 1
            Assert.Equal(new object[] { "SI", 2, "NO", 1 }, new[] { hoja.Cells[12, 7].Value, hoja.Cells[12, 8].Value, hoja.Cells[13, 7].Value, hoja.Cells[13, 8].Value }.Select(v => v is double d ? (object)(int)d : v));
            // calificación general, del 1 al 10: una fila por respuesta distinta
            Assert.Equal(new object[] { "10", 2, "8", 1 }, new[] { hoja.Cells[28, 12].Value, hoja.Cells[28, 13].Value, hoja.Cells[29, 12].Value, hoja.Cells[29, 13].Value }.Select(v => v is double d ? (object)(int)d : v));
            // The last chart's series covers exactly the two tally rows of the rating.
            Assert.EndsWith("$M$28:$M$29", graficas.Last().Series[0].Series);
        }

        [Fact]
        public void exportarEncuestaMostradorDaLosPorcentajesConUnDecimal()
        {
            DataTable dt = tabla("encuesta", new[] { "Imagen del negocio", "Precios", "Amabilidad en la atencion", "Rapidez en la atencion", "Variedad de productos / Servicios adicionales", "Encontro todos los productos que buscaba", "Como conocio el Punto de Venta" },
                new object[] { "4", "4", "4", "4", "4", "SI", "Recomendación" }, new object[] { "4", "3", "4", "4", "3", "SI", "Recomendación" }, new object[] { "3", "3", "4", "2", "3", "NO", "Otro" });

            // Answer codes 4 and 3 are shown as Excelente and Bueno. Each tally row holds its
            // share of the answers rounded to three decimals (2 of 3 gives 0.667) and shown as
            // 0.0%. Levels with no answers stay as rows holding 0.
            invocar("exportarEncuesta", dt, archivo, "Mostrador", new Bitmap(20, 10), new Bitmap(10, 10), TipoEncuesta.MOSTRADOR);

            ExcelWorksheet hoja = libro().Worksheets["Mostrador"];
            // imagen del negocio (tabla en la fila 10, columna 7 + 2, porcentaje en 7 + 4): Excelente 2 y Bueno 1 de 3, 66.7% y 33.3%
            Assert.Equal(new object[] { "Excelente", "Bueno" }, new[] { hoja.Cells[12, 9].Value, hoja.Cells[13, 9].Value });
            Assert.Equal(new[] { 0.667, 0.333, 0, 0 }, Enumerable.Range(12, 4).Select(f => Convert.ToDouble(hoja.Cells[f, 11].Value)));
            Assert.Equal("0.0%", hoja.Cells[12, 11].Style.Numberformat.Format);
            // encontró todo (fila 26, columna 17 + 2): SI 2, NO 1
            Assert.Equal(new[] { 0.667, 0.333 }, Enumerable.Range(28, 2).Select(f => Convert.ToDouble(hoja.Cells[f, 21].Value)));
            // cómo conoció, cinco respuestas (fila 42, columna 7 + 2): Recomendación 2, Otro 1
            Assert.Equal(new object[] { "Recomendación", "Otro" }, new[] { hoja.Cells[44, 9].Value, hoja.Cells[48, 9].Value });
            // The how-found question has five fixed rows, with the first option at row 44 and Otro
            // at row 48; rows without answers hold 0.
            Assert.Equal(new[] { 0.667, 0, 0, 0, 0.333 }, Enumerable.Range(44, 5).Select(f => Convert.ToDouble(hoja.Cells[f, 11].Value)));
        }
    }
}
