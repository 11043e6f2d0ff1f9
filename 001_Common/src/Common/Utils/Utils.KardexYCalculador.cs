/*
 * Builds two Excel workbooks with EPPlus from DataTables and saves each over any existing file at
 * the given path. The movements report removes internal columns from the table, draws a branded
 * header with logos and the branch header text, loads the data at row 10, and formats dates and
 * borders. The calculator workbook has a main CALCULADOR sheet with rows, a hidden SI/NO list
 * sheet and spreadsheet formulas. For each provider with at least one row, it adds a sheet and an
 * "O_" companion order sheet, whose quantities are looked up into column X. It ends with a
 * CALENDARIO sheet and removes columns from the caller's tables along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Common.Cache;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml.Style.Dxf;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using System.Net.Http;

namespace Common.Utils 
{
    public static partial class Utils
    {
        /// <summary>
        /// Works on dt in place, so the caller's table loses its key and the listed columns.
        /// Layout: header band in rows 2–4, coloured stripes in rows 6–7, product label in row 9,
        /// column headers in row 10 and data from row 11 to rowC+10.
        /// </summary>
        public static void ExportarAExcelKardex(DataTable dt, string nombre, string periodo, string productos, System.Drawing.Image logoSucursal, System.Drawing.Image logoSello)
        {
            // Clearing the key first matters because a DataTable refuses to remove a column that
            // belongs to its primary key.
            dt.PrimaryKey = null;
            eliminarColumnaDatatable(dt, new string[] { "Sel", "idProducto", "idCatalogoMovimiento", "cantidadVenta", "productoReferenciado", "identificador", "idAjusteAlmacen", "idOrigen", "origen", "idAjusteTaller", "idRefaccion" });
            // Keys are 1-based positions taken after the column removal, so key n is Excel column
            // n of the data loaded at A10.
            Dictionary<int, Type> tipoDatos = new Dictionary<int, Type>();
            int i2 = 0;

            //recorrer columnas y crear diccionario con el numero de la columna y su tipo
            foreach (DataColumn col in dt.Columns)
            {
                i2++;
                tipoDatos.Add(i2, col.DataType);
            }

            // rowC fixes the last data row: for example, 5 rows put headers in row 10 and data in
            // rows 11–15, so ranges end at rowC+10.
            int colC = dt.Columns.Count;
            int rowC = dt.Rows.Count;

            // The old file is deleted so SaveAs writes a fresh workbook at this path.
            var file = new FileInfo(nombre);
            if (file.Exists)
            {
                file.Delete();
                file = new FileInfo(nombre);
            }
            using ExcelPackage package = new ExcelPackage();
            ExcelWorksheet ws = package.Workbook.Worksheets.Add("Productos");
            ws.Row(6).Height = 7;
            ws.Row(7).Height = 7;
            // Rows 6 and 7 are shrunk to height 7 and filled across every data column to form two
            // thin colour stripes.
            ExcelRange Rango = ws.Cells[6, 1, 6, colC];
            Rango.Style.Fill.PatternType = ExcelFillStyle.Solid;
            Rango.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));

            Rango = ws.Cells[7, 1, 7, colC];
            Rango.Style.Fill.PatternType = ExcelFillStyle.Solid;
            Rango.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(255, 102, 0));

            // The last column of rows 2–4 carries the date, the preparer label and the authoriser
            // label.
            Rango = ws.Cells[2, colC, 4, colC];
            Rango.Style.Fill.PatternType = ExcelFillStyle.Solid;
            Rango.Style.Font.Color.SetColor(Color.White);
            Rango.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));
            Rango.Style.Font.Bold = true;

            ws.Cells[2, colC, 2, colC].Value = "Fecha Act: " + DateTime.Now.ToString("dd/MM/yyyy");
            ws.Cells[3, colC, 3, colC].Value = "Elabora: Lider SDC ";
            ws.Cells[4, colC, 4, colC].Value = "Autoriza: Gerente ";

            // The title block spans column 3 to colC-2; with 14 columns that is C2:L4, leaving
            // column M for the seal and N for the labels.
            Rango = ws.Cells[2, 3, 4, colC - 2];
            Rango.Style.Fill.PatternType = ExcelFillStyle.Solid;
            Rango.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));
            Rango.Style.Font.Color.SetColor(Color.White);
            Rango.Merge = true;
            Rango.Style.Font.Bold = true;
            // Reads the report header from the current branch configuration, then adds the title
            // and period on separate lines; WrapText lets the newlines show.
            Rango.Value = UsuarioLoginCache.sucursalActual.configuracion.valoresConfiguracion["encabezadoSucursalReportes"].ToString() +
                "\nReporte de Movimientos\n" + periodo;
            Rango.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            Rango.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            Rango.Style.WrapText = true;

            Rango = ws.Cells[10, 1, 10, colC];
            Rango.Style.Fill.PatternType = ExcelFillStyle.Solid;
            Rango.Style.Font.Color.SetColor(Color.White);
            Rango.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));
            Rango.Style.Font.Bold = true;

            // SetPosition takes zero-based row and column, so the branch logo starts at row 2,
            // column A, and the seal at column colC-1 (M when colC is 14).
            var imageCuchilla = ws.Drawings.AddPicture("logoCuchilla", logoSucursal);
            imageCuchilla.SetPosition(1, 0, 0, 0);
            imageCuchilla.SetSize(260, 70);
            var imageSello = ws.Drawings.AddPicture("logoSello", logoSello);
            imageSello.SetPosition(1, 0, colC - 2, 0);
            imageSello.SetSize(65, 65);

            // A non-blank productos string gives "Producto:" and is shown in the merged B9:F9; a
            // blank one gives "Productos:" and the all-products text.
            ws.Cells[9, 1].Value = productos.Trim().Length > 0 ? "Producto:" : "Productos:";
            ws.Cells[9, 2, 9, 6].Merge = true;
            ws.Cells[9, 2].Value = productos.Trim().Length > 0 ? productos : "Todos con al menos un movimiento";
            ws.Cells[9, 2].Style.Font.Bold = true;
            ws.Cells[9, 1, 9, 12].Style.Font.Bold = true;

            //Cargar los datos desde la celda A10
            ws.Cells["A10"].LoadFromDataTable(dt, true);

            //encabezado estilo
            using (ExcelRange fila = ws.Cells[1, 1, 1, colC])
            {
                fila.Style.Font.Bold = true;
                //disposicion texto centrado en celdas
                fila.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            }

            // Only DateTime columns get a display format, applied over their data rows
            // 11..rowC+10; other types keep the format EPPlus writes.
            foreach (KeyValuePair<int, Type> dato in tipoDatos)
            {
                switch (dato.Value.ToString())
                {
                    case "System.DateTime":
                        ws.Cells[11, dato.Key, rowC + 10, dato.Key].Style.Numberformat.Format = "dd/mm/yyyy";
                        break;
                }
            }
            //autoajustar ancho columnas
            using (ExcelRange fila = ws.Cells[10, 1, rowC + 10, colC])
            {
                // Borders and autofit cover the header row plus data; columns 2 and 13 are set
                // afterwards so their fixed widths override the autofit.
                fila.AutoFitColumns();
                fila.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                fila.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                fila.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                fila.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            ws.Column(2).Width = 35;
            ws.Column(13).Width = 20;
            package.SaveAs(file);
        }


        /// <summary>
        /// Expects "informacionPrincipal" with an idProveedor column and "proveedorCompras" with
        /// idProveedor, nombreProveedor and idCalendarioCompras. Both tables lose columns in place.
        /// The sheet order is CALCULADOR, Validaciones, then each provider's sheet with its O_
        /// sheet, then CALENDARIO.
        /// </summary>
        public static void exportarExcelCalculadorReporteNuevo(DataSet tablas,string nombre,string periodo)
        {
            DataTable Lista = cargarValidaciones();
            DataTable table = encabezadoOrden();
            DataTable exportar = tablas.Tables["informacionPrincipal"];
            // The copy is taken before idProveedor is removed from exportar, which is the caller's
            // own table, so the per-provider filter below still has that column.
            DataTable todosProductos = tablas.Tables["informacionPrincipal"].Copy();

            // col is counted before idProveedor is removed, so the autofit range below reaches one
            // column past the loaded data.
            int col = exportar.Columns.Count;
            int row = exportar.Rows.Count;

            exportar.Columns.Remove("idProveedor");

            var file = new FileInfo(nombre);
            
            if (file.Exists)
            {
                file.Delete();
                file = new FileInfo(nombre);
            }
            using ExcelPackage package = new ExcelPackage();
            ExcelWorksheet ws = package.Workbook.Worksheets.Add("CALCULADOR");
            DataTable proveedoresCalendario = tablas.Tables["proveedorCompras"];

            //INSERTAR VALIDACIONES
            ExcelWorksheet wsValidar = package.Workbook.Worksheets.Add("Validaciones");
            //cargar la lista de validaciones
            wsValidar.Cells["A1"].LoadFromDataTable(Lista, true);

            // Column 27 (AA) in rows 2..row+1 accepts only the list values. With the two SI/NO
            // rows, the formula below becomes Validaciones!$A$2:$A$3.
            var validation = ws.DataValidations.AddListValidation(new ExcelAddress(2, 27, 1 + row, 27).Address);
            validation.ShowErrorMessage = true;
            validation.ErrorTitle = "Error";
            validation.Error = "Se ha especificado un valor inválido.";

            string formulaLista = "=Validaciones!$A$2:$A$" + (Lista.Rows.Count + 1).ToString();
            validation.Formula.ExcelFormula = formulaLista;

            // VeryHidden keeps the list sheet out of the Unhide menu, but it must still exist
            // because every list validation points at it.
            wsValidar.Hidden = eWorkSheetHidden.VeryHidden;
            //fijar panel de navegacion
            ws.View.FreezePanes(2, 4);
            
            //cargar la informacion principal
            ws.Cells["A1"].LoadFromDataTable(exportar, true);

            //si no es la semana de pedido de productos tablero de (maz y min) agregar formato condicional
            if (!periodo.Equals("maxMin"))
            {
                //aplicar formato de moneda
                using (ExcelRange fila = ws.Cells[2, 3, row + 1, 3])
                {
                    fila.Style.Numberformat.Format = "$#,##0.00";
                }
                // F–J and N–Y get two-decimal number formatting; C was given the currency format
                // just above.
                ws.Cells[$"F2:J{row + 1},N2:Y{row + 1}"].Style.Numberformat.Format = "#,##0.00";

                //negritas a las columnas
                ws.Cells["A1:AD1"].Style.Font.Bold = true;

                //AGREGA FORMULAS
                /*correr formula a todas la cell que requieran calculo*/
                ws.Cells["L2:L" + (row + 1).ToString()].FormulaR1C1 = "CEILING(RC[-1]*0.3,1)";
                // R1C1 offsets are relative to the formula cell. L = CEILING(K*0.3,1) turns K=7
                // into 3. N = ROUNDUP(J*(K+L),0) turns J=1.5, K=7, L=3 into 15.
                ws.Cells["N2:N" + (row + 1).ToString()].FormulaR1C1 = "ROUNDUP(RC[-4]*(RC[-3]+RC[-2]),0)";
                // O (column 15) = ROUNDUP(J*(K+L+M),0), so it adds M to the sum used by N.
                ws.Cells["O2:O" + (row + 1).ToString()].FormulaR1C1 = "ROUNDUP(RC[-5]*(RC[-4]+RC[-3]+RC[-2]),0)";
                // P gives O unless Q is nonzero and N ≤ Q ≤ O, in which case it gives Q; for
                // example, N=15, O=20, Q=18 gives 18.
                ws.Cells["P2:P" + (row + 1).ToString()].FormulaR1C1 = "IF(OR(RC[1]=0, RC[-2]>RC[1]), RC[-1], IF(RC[1]>RC[-1], RC[-1], RC[1]))";
                // U is R+S+T, and V below is P minus U.
                ws.Cells["U2:U" + (row + 1).ToString()].FormulaR1C1 = "RC[-3] + RC[-2] + RC[-1]";
                ws.Cells["V2:V" + (row + 1).ToString()].FormulaR1C1 = "RC[-6] - RC[-1]";
                // W is 0 when U exceeds N; otherwise it rounds V up to a multiple of F, so V=13
                // and F=6 give 18.
                ws.Cells["W2:W" + (row + 1).ToString()].FormulaR1C1 = "IF(RC[-2]>RC[-9],0,CEILING(RC[-1],RC[-17]))";
                // Y is X minus W, so it compares the column-X value against the computed W.
                ws.Cells["Y2:Y" + (row + 1).ToString()].FormulaR1C1 = "RC[-1]-RC[-2]";

                //formato a la clumna
                ws.Cells[$"W2:W{row + 1}"].Style.Fill.PatternType = ExcelFillStyle.Solid;
                // Fills the W result column green so it stands out from the input columns.
                ws.Cells[$"W2:W{row + 1}"].Style.Fill.BackgroundColor.SetColor(Color.MediumSeaGreen);


                //AGREGAR FORMATO Condicional
                var a_temp = ws.Cells["C2:C" + (row + 1).ToString()];
                // Highlights any cell in column C whose text contains "A".
                var condition2 = a_temp.ConditionalFormatting.AddContainsText();
                condition2.Text = "A";
                condition2.Style.Fill.PatternType = ExcelFillStyle.Solid;
                condition2.Style.Fill.BackgroundColor.Color = Color.DarkSeaGreen;
            }
            //autoajustar ancho columnas
            using (ExcelRange fila = ws.Cells[1, 1, row + 3, col])
            {
                // Autofit covers two rows beyond the data; the loop below then caps every used
                // column at width 80 so long text cannot widen a column without limit.
                fila.AutoFitColumns();
            }

            Enumerable.Range(1, ws.Dimension.End.Column).ToList<int>().ForEach(columna =>
            {
                if (ws.Column(columna).Width > 80)
                {
                    ws.Column(columna).Width = 80;
                }
            });


            //variables
            DataView view = new DataView();
            // The same view object is reassigned and refiltered each pass; ToTable copies only the
            // filtered rows into a new table.
            DataTable tableDatos = new DataTable();
            int i = 0;
            //ciclo para filtrar datos por proveedor
            foreach (DataRow dr in proveedoresCalendario.Rows)
            {                
                i++;
                view = todosProductos.DefaultView;
                // The id is compared as a quoted string literal inside the RowFilter expression.
                view.RowFilter = string.Format("idProveedor='{0}'", dr["idProveedor"].ToString());
                tableDatos = view.ToTable();

                tableDatos.TableName = dr["idProveedor"].ToString();

                //eliminar columna no necesaria
                tableDatos.Columns.Remove("idProveedor");

                //contar numero de filas de la tabla
                row = tableDatos.Rows.Count;

                // A provider with no matching rows gets neither a sheet nor an O_ sheet.
                if (row > 0)
                {
                    // Lowercases the name, turns each non-alphanumeric character into "_", trims
                    // edge underscores and keeps 28 characters. For example, "Aceros Del Norte,
                    // S.A." becomes "aceros_del_norte__s_a". The 28-character cap keeps "O_" plus
                    // the name within Excel's 31-character sheet-name limit.
                    string nombreZ = System.Text.RegularExpressions.Regex.Replace(dr["nombreProveedor"].ToString().Trim().ToLower().ToString(), "[^a-zA-Z0-9]", "_").Trim('_');
                    nombreZ = nombreZ.Truncate(28).Trim('_');
                    // On an empty or already-used name, the name is cut to 27 minus the id length
                    // and "_" plus the id is appended, keeping the 28 limit. For example, id 105
                    // allows 24 characters plus "_105". An empty name reduces to just the id.
                    if (nombreZ.Length == 0 || package.Workbook.Worksheets[nombreZ] != null)
                    {
                        //nombre vacio o repetido: se distingue con el id del proveedor
                        nombreZ = (nombreZ.Truncate(27 - dr["idProveedor"].ToString().Length).Trim('_') + "_" + dr["idProveedor"].ToString()).Trim('_');
                    }

                    //creacion de la pestaña donde va estar la info.
                    ExcelWorksheet workSheet = package.Workbook.Worksheets.Add(nombreZ.ToUpper());

                    //AGREGAR VALIDACIONES
                    validation = workSheet.DataValidations.AddListValidation(new ExcelAddress(2, 27, 1 + row, 27).Address);
                    validation.ShowErrorMessage = true;
                    validation.ErrorTitle = "Error";
                    validation.Error = "Se ha especificado un valor inválido.";

                    formulaLista = "=Validaciones!$A$2:$A$" + (Lista.Rows.Count + 1).ToString();
                    validation.Formula.ExcelFormula = formulaLista;
                    
                    //creacion de la pestaña donde va estar la info.
                    ExcelWorksheet Opcional = package.Workbook.Worksheets.Add("O_" + nombreZ);

                    //agregar data tabla info
                    Opcional.Cells["A1"].LoadFromDataTable(table, true);

                    //formato de texto a la columna id calculadora
                    Opcional.Cells["A:A"].Style.Numberformat.Format = "@";
                    // Column A is set to text and column B gets two-decimal formatting; C is
                    // widened to 80 for comments.
                    Opcional.Cells["B:B"].Style.Numberformat.Format = "#,##0.00";
                    Opcional.Cells["A:C"].AutoFitColumns();
                    Opcional.Column(3).Width = 80;

                    //agregar datos el libro
                    workSheet.Cells["A1"].LoadFromDataTable(tableDatos, true);

                    //fijar panel de navegacion
                    workSheet.View.FreezePanes(2, 4);

                    //aplicar formato de moneda
                    using (ExcelRange fila = workSheet.Cells[2, 3, row + 1, 3])
                    {
                        fila.Style.Numberformat.Format = "$#,##0.00";
                    }
                    workSheet.Cells[$"F2:J{row + 1},N2:Y{row + 1}"].Style.Numberformat.Format = "#,##0.00";

                    //negritas a las columnas
                    workSheet.Cells["A1:AD1"].Style.Font.Bold = true;

                    //AGREGA FORMULAS
                    /*correr formula a todas la cell que requieran calculo*/
                    workSheet.Cells["L2:L" + (row + 1).ToString()].FormulaR1C1 = "CEILING(RC[-1]*0.3,1)";
                    workSheet.Cells["N2:N" + (row + 1).ToString()].FormulaR1C1 = "ROUNDUP(RC[-4]*(RC[-3]+RC[-2]),0)";
                    workSheet.Cells["O2:O" + (row + 1).ToString()].FormulaR1C1 = "ROUNDUP(RC[-5]*(RC[-4]+RC[-3]+RC[-2]),0)";
                    // Unlike the main sheet, P here is simply the larger of O and Q: O=20 and Q=18
                    // give 20.
                    workSheet.Cells["P2:P" + (row + 1).ToString()].FormulaR1C1 = "IF(RC[1]<RC[-1],RC[-1],RC[1])";
                    workSheet.Cells["U2:U" + (row + 1).ToString()].FormulaR1C1 = "RC[-3] + RC[-2] + RC[-1]";
                    workSheet.Cells["V2:V" + (row + 1).ToString()].FormulaR1C1 = "RC[-6] - RC[-1]";
                    workSheet.Cells["W2:W" + (row + 1).ToString()].FormulaR1C1 = "IF(RC[-2]>RC[-9],0,CEILING(RC[-1],RC[-17]))";
                    workSheet.Cells["Y2:Y" + (row + 1).ToString()].FormulaR1C1 = "RC[-1]-RC[-2]";

                    //formato a la clumna
                    workSheet.Cells[$"W2:W{row + 1}"].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    workSheet.Cells[$"W2:W{row + 1}"].Style.Fill.BackgroundColor.SetColor(Color.MediumSeaGreen);

                    var a_temp = workSheet.Cells["C2:C" + (row + 1).ToString()];
                    var condition2 = a_temp.ConditionalFormatting.AddContainsText();
                    condition2.Text = "A";
                    condition2.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    condition2.Style.Fill.BackgroundColor.Color = Color.DarkSeaGreen;

                    //autoajustar ancho columnas
                    using (ExcelRange fila = workSheet.Cells[1, 1, tableDatos.Rows.Count + 1, tableDatos.Columns.Count])
                    {
                        fila.AutoFitColumns();
                    }


                    // X looks up column A of this row in the companion sheet's A:C and returns
                    // column B. A missing code gives 0 through IFERROR. The sheet name is quoted
                    // and uses the lowercase form; sheet references in formulas do not depend on
                    // letter case.
                    workSheet.Cells["X2:X" + (row + 1).ToString()].FormulaR1C1 = "=IFERROR(VLOOKUP(RC[-23],'O_" + nombreZ + "'!$A:$C,2,FALSE),0)";

                    var a_temp2 = workSheet.Cells["X2:X" + (row + 1).ToString()];
                    // Marks rows where the companion sheet supplies a positive quantity.
                    var conditionO = a_temp2.ConditionalFormatting.AddGreaterThan();
                    conditionO.Formula = "0";
                    conditionO.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    conditionO.Style.Fill.BackgroundColor.Color = Color.LightGreen;
                    conditionO.Style.Font.Bold = true;
                    conditionO.Style.Font.Color.Color = Color.DarkGreen;
                }

            }
            //eliminar las columnas proveedor calendario
            //Eliminar los valores que no queremos 
            proveedoresCalendario.Columns.Remove("idCalendarioCompras");
            proveedoresCalendario.Columns.Remove("idProveedor");
            

            //hoja para la calendarizacion de los provedores
            ExcelWorksheet proveedores = package.Workbook.Worksheets.Add("CALENDARIO");

            //agregar el reporte de calendario a la hoja de calendario
            proveedores.Cells["A1"].LoadFromDataTable(proveedoresCalendario, true);

            //autoajustar ancho columnas
            using (ExcelRange fila = proveedores.Cells[1, 1, proveedoresCalendario.Rows.Count + 1, proveedoresCalendario.Columns.Count])
            {
                // The calendar sheet is autofitted over its header row and all data rows and
                // columns.
                fila.AutoFitColumns();
            }

            //Guardar la info en el file excel
            package.SaveAs(file);
        }


        /// <summary>
        /// Null or empty input is returned as is, and shorter strings are returned whole; otherwise
        /// the first maxLength characters are kept. A negative maxLength on a non-empty string
        /// makes Substring throw.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
{
    if (string.IsNullOrEmpty(value)) return value;
    return value.Length <= maxLength ? value : value.Substring(0, maxLength); 
}

        /// <summary>
        /// Lista de valores permitidos en la columna de decisión del calculador (hoja Validaciones)
        /// </summary>
        private static DataTable cargarValidaciones()
        {
            // The two rows land in A2:A3 of the Validaciones sheet, which matches the list formula
            // built from Rows.Count + 1.
            DataTable validaciones = new DataTable("Validaciones");
            validaciones.Columns.Add("decision", typeof(string));
            validaciones.Rows.Add("SI");
            validaciones.Rows.Add("NO");
            return validaciones;
        }

        /// <summary>
        /// Encabezado de la hoja opcional de cada proveedor: código, cantidad a pedir y comentarios
        /// </summary>
        private static DataTable encabezadoOrden()
        {
            // The table has no rows, so loading it writes only the header row of each O_ sheet.
            DataTable orden = new DataTable("Orden");
            orden.Columns.Add("codigo", typeof(string));
            orden.Columns.Add("cantidad", typeof(double));
            orden.Columns.Add("comentarios", typeof(string));
            return orden;
        }


    }
}
