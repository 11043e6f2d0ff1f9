/*
 * Builds .xlsx workbooks from DataTable and DataSet results with the EPPlus library, one layout
 * per report: purchase calculator, stock count sheet, ledger totals, credit statements, deliveries
 * and generic tables. The public dialog methods ask for a path with a SaveFileDialog and pass it
 * to the matching writer. Some of them then open the written file. Each writer follows the same
 * order: delete any file at the path, build the package in memory, load the table at a fixed
 * anchor cell, style and add formulas by row offsets from that anchor, and call SaveAs last.
 * Several writers share the partial class's formatoContabilidadExcel number format.
 */
namespace Common.Utils {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using OfficeOpenXml;
    using System.Diagnostics;
    using System.Linq;
    using OfficeOpenXml.Style;
    using Common.Cache;
    using System.Security.Cryptography;
    using System.Net.Http.Headers;
    using System.Linq.Expressions;
    using OfficeOpenXml.DataValidation;
    using System.ComponentModel;
    using System.Printing;
    using System.Windows.Forms.DataVisualization.Charting;

    public static partial class Utils {
        
        /// <summary>
        /// Writes the purchase calculator sheet "Productos". Rows 1–2 hold the title, row 3 the
        /// group labels, row 4 the column headers from dt, and rows 5 to 4+iRowCount the data. A
        /// second, very hidden sheet feeds a drop-down list on column U. The periodo value "maxMin"
        /// skips all number formats and formulas.
        /// </summary>
        public static void exportarExcelCalculadorReporte(DataTable dt, string nombre, string periodo) {
            // Loaded first because its row count sets the end of the drop-down list range below.
            DataTable validacionesDT = cargarValidaciones();
            int iColCount = dt.Columns.Count;
            int iRowCount = dt.Rows.Count;
            // Any existing file is deleted up front and a new FileInfo is taken, so SaveAs always
            // writes a fresh workbook to the same path.
            FileInfo existingFile = new FileInfo(nombre);
            if (existingFile.Exists) {
                existingFile.Delete();
                existingFile = new FileInfo(nombre);
            }
            using ExcelPackage package = new OfficeOpenXml.ExcelPackage();
            //agregamos la hoja de productos
            ExcelWorksheet hojaProducto = package.Workbook.Worksheets.Add("Productos");
            ExcelWorksheet hojaValidaciones = package.Workbook.Worksheets.Add("Validaciones");
            //cargamos el DataTable a la hoja de Validaciones
            hojaValidaciones.Cells["A1"].LoadFromDataTable(validacionesDT, true);
            // Column 21 is U, and the rows match the data block. With 10 products the list applies
            // to U5:U14.
            var validacion = hojaProducto.DataValidations.AddListValidation(hojaProducto.Cells[5, 21, 4 + iRowCount, 21].Address);
            validacion.ShowErrorMessage = true;
            validacion.ErrorTitle = "Error";
            validacion.Error = "Se ha especificado un valor inválido.";
            // LoadFromDataTable with headers puts the header in A1, so values run from A2 to
            // A(n+1). With 3 validation rows the list is =Validaciones!$A$2:$A$4. Only the first
            // column of validacionesDT is offered.
            string formula = "=Validaciones!$A$2:$A$" + (validacionesDT.Rows.Count + 1).ToString();
            validacion.Formula.ExcelFormula = formula;
            // VeryHidden keeps the sheet out of Excel's Unhide menu, while the validation formula
            // can still read from it.
            hojaValidaciones.Hidden = eWorkSheetHidden.VeryHidden;
            //los encabezados

            hojaProducto.Cells[1, 1, 2, 20].Merge = true;
            // The "\n" gives a second title line, which shows only because WrapText is set next.
            hojaProducto.Cells[1, 1].Value = Common.Cache.UsuarioLoginCache.sucursalActual.configuracion.valoresConfiguracion["encabezadoSucursalReportes"].ToString() + "\nCalculador de Compras";
            hojaProducto.Cells[1, 1].Style.WrapText = true;
            hojaProducto.Cells[1, 1].Style.Font.Bold = true;
            hojaProducto.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            hojaProducto.Cells[1, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            //Legends
            hojaProducto.Cells[3, 1, 3, 2].Merge = true;

            hojaProducto.Cells[3, 3, 3, 7].Merge = true;
            hojaProducto.Cells[3, 3].Value = "Información de Catálogo de Productos";

            hojaProducto.Cells[3, 8, 3, 9].Merge = true;
            hojaProducto.Cells[3, 8].Value = "Referencia Min y Max";

            hojaProducto.Cells[3, 10, 3, 12].Merge = true;
            hojaProducto.Cells[3, 10].Value = "Info. De Sistema";

            hojaProducto.Cells[3, 13, 3, 15].Merge = true;
            hojaProducto.Cells[3, 13].Value = "Cálculos Fijos";

            hojaProducto.Cells[3, 16, 3, 20].Merge = true;
            hojaProducto.Cells[3, 16].Value = "DECISION DE COMPRA";

            // Freezes rows 1–4 (title, group labels, column headers) and no columns. The DataTable
            // below is anchored at A4, so its header lands in row 4 and its data starts at row 5.
            hojaProducto.View.FreezePanes(5, 1);
            // DataRow API
            
            hojaProducto.Cells["A4"].LoadFromDataTable(dt, true);

            // Bolds and centers the row 3 group labels across every loaded column.
            using (ExcelRange rng = hojaProducto.Cells[3, 1, 3, iColCount]) {
                rng.Style.Font.Bold = true; //Font should be bold
                rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
            }

            // All formatting and formulas in this block depend on the fixed column layout. They
            // are skipped entirely for "maxMin".
            if (!periodo.Equals("maxMin")) {
                // Column G is centered from row 3 to the last data row, which is iRowCount+4.
                using (ExcelRange rng = hojaProducto.Cells[3, 7, iRowCount + 4, 7]) {
                    rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
                }

                using (ExcelRange rng = hojaProducto.Cells[3, 2, iRowCount + 4, 2]) {
                    rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
                }

                // The number formats are column C currency, column D plain two decimals, and
                // columns E–F percentages, from the header row down to the last data row.
                using (ExcelRange rng = hojaProducto.Cells[4, 3, iRowCount + 4, 3]) {
                    rng.Style.Numberformat.Format = "$#,##0.00";
                }

                using (ExcelRange rng = hojaProducto.Cells[4, 4, iRowCount + 4, 4]) {
                    rng.Style.Numberformat.Format = "#,##0.00";
                }

                using (ExcelRange rng = hojaProducto.Cells[4, 5, iRowCount + 4, 6]) {
                    rng.Style.Numberformat.Format = "0.00%";
                }

                for (int i = 5; i <= iRowCount + 4; i++) {
                    // This check reads the values loaded from dt. It runs before the loop below
                    // replaces column S with a formula, so the red fill marks rows whose loaded S
                    // value was not "0".
                    if (!hojaProducto.Cells["S" + i.ToString()].Value.ToString().Equals("0")) {
                        hojaProducto.Cells["S" + i.ToString()].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        hojaProducto.Cells["S" + i.ToString()].Style.Fill.BackgroundColor.SetColor(Color.Red);
                    }
                }

                for (int i = 5; i <= iRowCount + 4; i++) {
                    // The formula text per row sets M as the sum of J:L and N as 0 when I<J,
                    // otherwise I−M. O is 0 when M>H, otherwise N rounded up to a multiple of G,
                    // and S is P−O. For example, J..L = 2,1,0 gives M=3, and I=10 gives N=7. With
                    // H=20 and G=6, O=12, and P=12 then gives S=0.
                    hojaProducto.Cells["M" + i.ToString()].FormulaR1C1 = "SUM(J" + i.ToString() + ":L" + i.ToString() + ")";
                    hojaProducto.Cells["N" + i.ToString()].FormulaR1C1 = string.Format("IF(I{0}<J{0},0,I{0}-M{0})",i.ToString());
                    hojaProducto.Cells["O" + i.ToString()].FormulaR1C1 = string.Format("IF(M{0}>H{0},0,CEILING(N{0},G{0}))", i.ToString());
                    hojaProducto.Cells["S" + i.ToString()].FormulaR1C1 = "P" + i.ToString() + "-O" + i.ToString();
                }
            }

            // Column widths are fitted over rows 1 through iRowCount+3 for every loaded column.
            using (ExcelRange rng = hojaProducto.Cells[1, 1, iRowCount + 3, iColCount]) {
                rng.AutoFitColumns();
            }
            //Guardar los productos
            package.SaveAs(existingFile);
        }

        /// <summary>
        /// Metodo para exportar archivo de Excel con el formato de conteo
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="nombreArchivo"></param>
        /// <param name="periodo"></param>
        public static void ObtenerFormatoConteo(DataTable dt, string nombreArchivo, string periodo) {
            // Cancelling the dialog exports nothing. Unlike the other dialog methods, this one
            // does not open the file afterwards.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Archivos de Excel (*.xlsx)|*.xlsx";
            sf.RestoreDirectory = true;
            sf.FileName = nombreArchivo + ".xlsx";
            sf.Title = "Guardar Listado de Productos";

            if (sf.ShowDialog() == DialogResult.OK) {
                ExportarAExcelFormatoConteo(dt, sf.FileName, periodo);
            }
        }

        /// <summary>
        /// Exportar DataSet con multiples dataTables
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="nombreArchivo"></param>
        /// <param name="periodo"></param>
        public static void exportarExcel(DataSet ds, string nombreArchivo, string periodo) {
            // Ledger export. The chosen path goes to the three-argument ExportarAExcel.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Archivos de Excel (*.xlsx)|*.xlsx";
            sf.RestoreDirectory = true;
            sf.FileName = nombreArchivo + ".xlsx";
            sf.Title = "Guardar Listado de Productos";
            if (sf.ShowDialog() == DialogResult.OK) {
                ExportarAExcel(ds, sf.FileName, periodo);
                // Runs only after the workbook has been saved, and opens it with the program
                // associated with the path.
                System.Diagnostics.Process.Start(sf.FileName);
            }
        }
        /// <summary>
        ///  Método para exportar el resultado de la consulta del módulo contable al formato de EXCEL, se utiliza la librería para generar excel EPPlus
        /// </summary>
        /// <param name="ds"></param>
        public static void ExportarAExcel(DataSet ds, string nombre, string periodo) {
            // Writes one sheet per table, named after the table. The header is in row 1, data in
            // rows 2 to n+1, and a total of column C in row n+2.
            int iColCount = 0;
            int iRowCount = 0;
            FileInfo existingFile = new FileInfo(nombre);
            if (existingFile.Exists) {
                existingFile.Delete();
                existingFile = new FileInfo(nombre);
            }
            using ExcelPackage package = new OfficeOpenXml.ExcelPackage();
            foreach (DataTable dt in ds.Tables) {
                iColCount = dt.Columns.Count;
                iRowCount = dt.Rows.Count;
                ExcelWorksheet hojaCC = package.Workbook.Worksheets.Add(dt.TableName);
                // DataRow API
                hojaCC.Cells["A1"].LoadFromDataTable(dt, true);
                // Freezes only the header row.
                hojaCC.View.FreezePanes(2, 1);
                using (ExcelRange rng = hojaCC.Cells[1, 1, 1, iColCount]) {
                    rng.Style.Font.Bold = true; //Font should be bold
                    rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
                }


                // Places the total directly under the data. With 4 rows, C6 gets SUM(C2:C5).
                hojaCC.Cells[iRowCount + 2, 3].Formula = string.Format("SUM(C2:C{0})", iRowCount + 1);

                // The accounting format covers column C from the first data row through the total
                // row.
                using (ExcelRange rng = hojaCC.Cells[2, 3, iRowCount + 2, 3]) {
                    rng.Style.Numberformat.Format = formatoContabilidadExcel;
                }
                
                using (ExcelRange rng = hojaCC.Cells[1, 1, iRowCount + 2, iColCount]) {
                    rng.AutoFitColumns();
                }
            }
            package.SaveAs(existingFile);

        }
        /// <summary>
        /// This overload has no periodo argument and uses the credit statement layout rather than
        /// the ledger layout.
        /// </summary>
        public static void exportarExcel(DataSet ds, string nombreArchivo) {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Archivos de Excel (*.xlsx)|*.xlsx";
            sf.RestoreDirectory = true;
            sf.FileName = nombreArchivo + ".xlsx";
            sf.Title = "Guardar Listado de Productos";
            if (sf.ShowDialog() == DialogResult.OK) {
                ExportarAExcel(ds, sf.FileName);
                System.Diagnostics.Process.Start(sf.FileName);
            }
        }
        /// <summary>
        ///  Método para exportar el resultado de la consulta del módulo contable al formato de EXCEL, se utiliza la librería para generar excel EPPlus
        /// </summary>
        /// <param name="ds"></param>
        public static void ExportarAExcel(DataSet ds, string nombre) {
            // Writes one credit statement sheet per table. Sheets are named Credito1, Credito2 and
            // so on by position, because the table name is used as the sheet title instead.
            int iColCount = 0;
            int iRowCount = 0;
            int iTablesCount = 0;
            FileInfo existingFile = new FileInfo(nombre);
            
            if (existingFile.Exists) {
                existingFile.Delete();
                existingFile = new FileInfo(nombre);
            }
            using ExcelPackage package = new OfficeOpenXml.ExcelPackage();

            foreach (DataTable dt in ds.Tables) {
                iTablesCount++;
                iColCount = dt.Columns.Count;
                iRowCount = dt.Rows.Count;
                ExcelWorksheet hojaCC = package.Workbook.Worksheets.Add(string.Format("Credito{0}",iTablesCount));
                // A1:N3 forms one large title block, so the table header can only start at row 5.
                hojaCC.Cells[1, 1, 3, 14].Merge = true;
                hojaCC.Cells[1, 1].Value = dt.TableName;
                hojaCC.Cells[1, 1].Style.Font.Bold = true; //Font should be bold
                hojaCC.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
                hojaCC.Cells[1, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                hojaCC.Cells[1, 1].Style.Font.Size = 20;
                // DataRow API
                hojaCC.View.FreezePanes(6, 1);

                // Columns F–H are formatted as currency over the data rows 6 to iRowCount+5, which
                // is where the table is loaded next.
                using (ExcelRange rng = hojaCC.Cells[6, 6, iRowCount + 5, 8])
                {
                    rng.Style.Numberformat.Format = "$#,##0.00";
                }
                
                hojaCC.Cells["A5"].LoadFromDataTable(dt, true);
                // Data rows run from 6 to iRowCount+5 because the header sits in row 5.
                for (int i = 6; i <= iRowCount + 5; i++) { 
                    // A "CARGO" row whose column M is empty gets M and N filled yellow-green. A
                    // row with any other value in A, or with M filled, is left unmarked.
                    if(hojaCC.Cells["A"+i.ToString()].Value.ToString().Equals("CARGO") && hojaCC.Cells["M"+i.ToString()].Value == null){
                        hojaCC.Cells["M"+i.ToString()].Style.Fill.PatternType=ExcelFillStyle.Solid;
                        hojaCC.Cells["M"+i.ToString()].Style.Fill.BackgroundColor.SetColor(Color.YellowGreen);
                        hojaCC.Cells["N"+i.ToString()].Style.Fill.PatternType=ExcelFillStyle.Solid;
                        hojaCC.Cells["N"+i.ToString()].Style.Fill.BackgroundColor.SetColor(Color.YellowGreen);
                    }
                }
                
                // Thin borders and fitted widths cover the header row and all data rows of the
                // loaded columns.
                using (ExcelRange rng = hojaCC.Cells[5, 1, iRowCount + 5, iColCount])
                {
                    rng.AutoFitColumns();
                    rng.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                    rng.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                    rng.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

                }
            }
            package.SaveAs(existingFile);
        }

        /// <summary>
        /// Funcion para exportar en excel las entregas por asesor
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="nombreArchivo"></param>
        public static void exportarExcelEntregas(DataSet ds, string nombreArchivo, string periodo) {
            // Deliveries export. It saves through ExportarAExcelEntregas and then opens the file.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Archivos de Excel (*.xlsx)|*.xlsx";
            sf.RestoreDirectory = true;
            sf.FileName = nombreArchivo + ".xlsx";
            sf.Title = "Guardar reporte";
            if (sf.ShowDialog() == DialogResult.OK) {
                ExportarAExcelEntregas(ds, sf.FileName, periodo);
                System.Diagnostics.Process.Start(sf.FileName);
            }
        }
        /// <summary>
        /// Funcion para exportar en excel, cuenta con el formato de numero a numero, fecha 
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="nombre"></param>
        /// 
        public static void ExportarAExcelEntregas(DataSet ds, string nombre, string periodo) {
            // Column types are read from the first table only and keyed 1-based to match worksheet
            // columns. They are applied to every table, so each table is expected to share that
            // layout, and the DataSet must contain at least one table.
            Dictionary<int, Type> columnTypes = new Dictionary<int, Type>();
            int index = 0;
            foreach (DataColumn dc in ds.Tables[0].Columns) {
                index++;
                columnTypes.Add(index, dc.DataType);
            }
            int iColCount = 0;
            int iRowCount = 0;
            FileInfo existingFile = new FileInfo(nombre);
            if (existingFile.Exists) {
                existingFile.Delete();
                existingFile = new FileInfo(nombre);
            }
            using ExcelPackage package = new OfficeOpenXml.ExcelPackage();
            foreach (DataTable dt in ds.Tables) {
                iColCount = dt.Columns.Count;
                iRowCount = dt.Rows.Count;
                ExcelWorksheet hojaCC = package.Workbook.Worksheets.Add(dt.TableName);
                // DataRow API
                hojaCC.Cells["A1"].LoadFromDataTable(dt, true);
                // Freezes only the header row of each sheet.
                hojaCC.View.FreezePanes(2, 1);
                using (ExcelRange rng = hojaCC.Cells[1, 1, 1, iColCount]) {
                    rng.Style.Font.Bold = true; //Font should be bold
                    rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
                }

                // Widths are fitted before the accounting format below is applied.
                using (ExcelRange rng = hojaCC.Cells[1, 1, iRowCount + 2, iColCount]) {
                    rng.AutoFitColumns();
                }

                //Buscar los double y cambiar el formato contable
                foreach (KeyValuePair<int, Type> colValues in columnTypes) {
                    // Only System.Double columns get the accounting format, over data rows 2 to
                    // iRowCount+1. Other types keep the values as loaded.
                    switch (colValues.Value.ToString()) {
                        case "System.Double":
                            using (ExcelRange rng = hojaCC.Cells[2, colValues.Key, iRowCount + 1, colValues.Key]) {
                                rng.Style.Numberformat.Format = formatoContabilidadExcel;
                            }
                            break;
                    }
                }
            }
            package.SaveAs(existingFile);

        }

        /// <summary>
        /// Writes a stock count sheet. It has the branch title in row 1, a blank date line in
        /// G3:H3, the periodo text in row 4, the table header in row 5 and data from row 6.
        /// </summary>
        public static void ExportarAExcelFormatoConteo(DataTable dt, string nombre, string periodo) {

            int iColCount = dt.Columns.Count;
            int iRowCount = dt.Rows.Count;
            FileInfo existingFile = new FileInfo(nombre);
            if (existingFile.Exists) {
                existingFile.Delete();
                existingFile = new FileInfo(nombre);
            }
            using ExcelPackage package = new OfficeOpenXml.ExcelPackage();
            ExcelWorksheet hojaCC = package.Workbook.Worksheets.Add("Productos");

            hojaCC.Cells[1, 1, 1, 8].Merge = true;
            // The branch header comes from the logged-in branch configuration key
            // "encabezadoSucursalReportes".
            hojaCC.Cells[1, 1].Value = Common.Cache.UsuarioLoginCache.sucursalActual.configuracion.valoresConfiguracion["encabezadoSucursalReportes"].ToString();
            hojaCC.Cells[1, 1].Style.Font.Bold = true; //Font should be bold
            hojaCC.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers

            //fecha
            hojaCC.Cells[3, 7].Value = "Fecha";
            hojaCC.Cells[3, 7].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            // A fill-in line for a date written by hand.
            hojaCC.Cells[3, 8].Value = "___________";
            hojaCC.Cells[3, 8].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            //periodo
            hojaCC.Cells[4, 1, 4, 8].Merge = true;
            hojaCC.Cells[4, 1].Value = periodo;
            hojaCC.Cells[4, 1].Style.Font.Bold = true; //Font should be bold
            hojaCC.Cells[4, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            // DataRow API
            hojaCC.Cells["A5"].LoadFromDataTable(dt, true);
            // Replaces column F on each data row with D minus C, where an empty cell counts as 0.
            // For example, C6=10 with D6 empty gives F6 = 0−10 = −10.
            for (int i = 6; i <= iRowCount + 5; i++) {
                hojaCC.Cells[string.Format("f{0}",i)].Formula = string.Format("value(if(len(D{0})=0,0,D{0}))-value(if(len(C{0})=0,0,C{0}))", i.ToString());
            }
            // Bolds and centers the table header row.
            using (ExcelRange rng = hojaCC.Cells[5, 1, 5, iColCount]) {
                rng.Style.Font.Bold = true; //Font should be bold
                rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
            }

            // Thin borders and fitted widths cover the header row and all data rows.
            using (ExcelRange rng = hojaCC.Cells[5, 1, iRowCount + 5, iColCount]) {
                rng.AutoFitColumns();
                rng.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                rng.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                rng.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                rng.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            package.SaveAs(existingFile);
        }


        /// <summary>
        /// Funcion para exportar un data table a excel 
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="nombre"></param>
        /// <param name="nombreHoja"></param>
        /// <param name="omitirColumnas"></param>
        private static void exportarCSV(DataTable dt, string nombre, string nombreHoja, params string[] omitirColumnas) {
            // Writes dt to a single sheet named nombreHoja with a bold, frozen header and fitted
            // widths, without number formats.
            Dictionary<string, Type> columnTypes = new Dictionary<string, Type>();
            int index = 0;

            try {
                int iColCount = dt.Columns.Count;
                int iRowCount = dt.Rows.Count;
                FileInfo existingFile = new FileInfo(nombre);
                if (existingFile.Exists) {
                    existingFile.Delete();
                    existingFile = new FileInfo(nombre);
                }
                using ExcelPackage package = new OfficeOpenXml.ExcelPackage();
                ExcelWorksheet hojaCC = package.Workbook.Worksheets.Add(nombreHoja);
                // DataRow API
                hojaCC.Cells["A1"].LoadFromDataTable(dt, true);
                hojaCC.View.FreezePanes(2, 1);
                using (ExcelRange rng = hojaCC.Cells[1, 1, 1, iColCount]) {
                    rng.Style.Font.Bold = true; //Font should be bold
                    rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
                }
                using (ExcelRange rng = hojaCC.Cells[1, 1, iRowCount + 1, iColCount]) {
                    rng.AutoFitColumns();
                }
                package.SaveAs(existingFile);


            } catch (Exception ex) {
                // Any failure, such as a locked file or an invalid sheet name, is reported to the
                // user and not rethrown, so callers cannot tell the export failed.
                Common.Cache.Mensajes.alert(ex.Message, "Exportar Información");
            }
        }

        /// <summary>
        /// Funcion para exportar un data table a excel 
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="nombre"></param>
        /// <param name="nombreHoja"></param>
        /// <param name="omitirColumnas"></param>
        private static void exportar(DataTable dt, string nombre, string nombreHoja, params string[] omitirColumnas) {
            // Writes dt to one sheet and formats columns by data type. Columns named in
            // omitirColumnas are formatted as plain numbers instead of accounting.
            Dictionary<string, Type> columnTypes = new Dictionary<string, Type>();
            int index = 0;
            string nombreColumna = "";
            foreach (DataColumn dc in dt.Columns) {
                index++;
                // Keys combine the 1-based position with the column name, for example "3-Saldo",
                // so the loop below can recover both.
                columnTypes.Add(string.Format("{0}-{1}", index, dc.ColumnName), dc.DataType);
            }
            try {
                int iColCount = dt.Columns.Count;
                int iRowCount = dt.Rows.Count;
                FileInfo existingFile = new FileInfo(nombre);
                if (existingFile.Exists) {
                    existingFile.Delete();
                    existingFile = new FileInfo(nombre);
                }
                using ExcelPackage package = new OfficeOpenXml.ExcelPackage();
                ExcelWorksheet hojaCC = package.Workbook.Worksheets.Add(nombreHoja);
                // DataRow API
                hojaCC.Cells["A1"].LoadFromDataTable(dt, true);
                hojaCC.View.FreezePanes(2, 1);
                using (ExcelRange rng = hojaCC.Cells[1, 1, 1, iColCount]) {
                    rng.Style.Font.Bold = true; //Font should be bold
                    rng.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;//Aligned in the center the numbers
                }

                //Buscar los double y cambiar el formato contable
                foreach (KeyValuePair<string, Type> colValue in columnTypes) {
                    // The first segment before '-' is the worksheet column number.
                    index = int.Parse(colValue.Key.Split('-')[0]);
                    // Splitting into at most two parts keeps names that contain '-'.
                    // "3-Saldo-Final" gives the name "Saldo-Final".
                    nombreColumna = colValue.Key.Split(new[] { '-' }, 2)[1].ToString();
                    switch (colValue.Value.ToString()) {
                        // Date columns use dd/mm/yyyy. In Excel formats, "mm" after "dd/" means
                        // month.
                        case "System.DateTime":
                            using (ExcelRange rng = hojaCC.Cells[2, index, iRowCount + 1, index]) {
                                rng.Style.Numberformat.Format = "dd/mm/yyyy";
                            }
                            break;
                        case "System.Double":
                        case "System.Decimal":
                            // A listed Double or Decimal column shows #,##0.00 without the
                            // accounting symbol. Other numeric columns use
                            // formatoContabilidadExcel.
                            if (omitirColumnas.Contains(nombreColumna)) {
                                using (ExcelRange rng = hojaCC.Cells[2, index, iRowCount + 1, index]) {
                                    rng.Style.Numberformat.Format = "#,##0.00";
                                }
                            } else {
                                using (ExcelRange rng = hojaCC.Cells[2, index, iRowCount + 1, index]) {
                                    rng.Style.Numberformat.Format = formatoContabilidadExcel;
                                }
                            }
                            break;
                    }
                }

                // Widths are fitted after formatting, across the header row and data rows 2 to
                // iRowCount+1.
                using (ExcelRange rng = hojaCC.Cells[1, 1, iRowCount + 1, iColCount]) {
                    rng.AutoFitColumns();
                }
                package.SaveAs(existingFile);


            } catch (Exception ex) {
                // Errors are shown in a message box titled "Exportar Información" and swallowed,
                // the same way as in exportarCSV.
                Common.Cache.Mensajes.alert(ex.Message, "Exportar Información");
            }
        }
     }
}
