/*
 * Exports a DataTable to an Excel workbook for a workshop-order layout, and draws survey answer
 * tables with pie charts, using EPPlus. exportarOrdenTaller first calls listaCombinar and
 * listaOtFlujo to find runs of consecutive rows that share an "Orden" or "bordeValidar" value. It
 * then drops the helper columns and writes the table. Next it merges each order run in fixed
 * columns, draws a thick border around each "bordeValidar" run in K:M, formats numeric and date
 * columns, and saves the file. generarGrafica works on its own: it writes a small
 * answer/count/percentage table for one survey column at a given position and adds a pie chart
 * built from those cells.
 */
using Common.Cache;
using Common.ValueObjects;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms.DataVisualization.Charting;
using OfficeOpenXml.Drawing.Chart;

namespace Common.Utils
{
    public static partial class Utils
    {
        /// <summary>
        /// Writes dt to a new file at the path nombre, on one sheet named nombreHoja. Numeric
        /// columns named in omitirColumnas get a plain two-decimal format instead of the accounting
        /// format. Rows are only grouped when equal values sit next to each other, so dt should
        /// already be sorted by "Orden". Errors raised before the try block, such as a missing
        /// "Orden" or "bordeValidar" column, reach the caller. Errors inside it are only shown to
        /// the user.
        /// </summary>
        private static void exportarOrdenTaller(DataTable dt, string nombre, string nombreHoja, params string[] omitirColumnas)
        {
            // Keys have the form "position-name", so two columns can never collide even if their
            // names differ only in case.
            Dictionary<string, Type> columnas = new Dictionary<string, Type>();
            List<string> lstOrdenFilas = new List<string>();
            List<string> lstFlujo = new List<string>();

            // Positions are numbered from 1 in the table's column order at this point, before the
            // helper columns below are removed.
            int nuemeroColumna = 0;
            string nombreColumna = "";
            foreach (DataColumn dc in dt.Columns)
            {
                nuemeroColumna++;
                columnas.Add(string.Format("{0}-{1}", nuemeroColumna, dc.ColumnName), dc.DataType);
            }

            // Both range lists must be built here, while the "bordeValidar" column that
            // listaOtFlujo reads still exists.
            lstOrdenFilas = listaCombinar(dt);
            lstFlujo = listaOtFlujo(dt);

            // Removes the helper columns so they are not written to the sheet. This must come
            // after the two range lists above.
            eliminarColumnaDatatable(dt, "codigoFallaOrdenar");
            eliminarColumnaDatatable(dt, "bordeValidar");

            try
            {
                int totalColumnas = dt.Columns.Count;
                int totalFilas = dt.Rows.Count;
                FileInfo excelFile = new FileInfo(nombre);

                // An existing file is deleted and a fresh FileInfo is created, so the object
                // passed to SaveAs does not keep the deleted file's cached state.
                if (excelFile.Exists)
                {
                    excelFile.Delete();
                    excelFile = new FileInfo(nombre);
                }

                using (ExcelPackage package = new ExcelPackage())
                {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.Add(nombreHoja);
                    // With the header flag set, row 1 holds the column names and data row i
                    // (0-based) lands on sheet row i + 2, so data spans rows 2 to totalFilas + 1.
                    worksheet.Cells["A1"].LoadFromDataTable(dt, true);
                    // Freezes everything above row 2, keeping the header row visible while
                    // scrolling.
                    worksheet.View.FreezePanes(2, 1);

                    using (ExcelRange r = worksheet.Cells[1, 1, 1, totalColumnas])
                    {
                        r.Style.Font.Bold = true;
                        r.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    }

                    foreach (KeyValuePair<string, Type> col in columnas)
                    {
                        // Splits the key back into its parts. The name split is limited to two
                        // parts, so a column named "Fecha-Entrega" with key "3-Fecha-Entrega"
                        // still yields 3 and "Fecha-Entrega".
                        nuemeroColumna = int.Parse(col.Key.Split('-')[0]);
                        nombreColumna = col.Key.Split(new[] { '-' }, 2)[1];

                        switch (col.Value.ToString())
                        {
                            case "System.DateTime":
                                worksheet.Cells[2, nuemeroColumna, totalFilas + 1, nuemeroColumna].Style.Numberformat.Format = "dd/mm/yyyy";
                                break;
                            case "System.Double":
                            case "System.Decimal":
                                // Columns the caller lists in omitirColumnas get a plain
                                // thousands/two-decimal format. Every other Double or Decimal
                                // column uses the shared accounting format.
                                if (omitirColumnas.Contains(nombreColumna))
                                {
                                    worksheet.Cells[2, nuemeroColumna, totalFilas + 1, nuemeroColumna].Style.Numberformat.Format = "#,##0.00";
                                }
                                else
                                {
                                    worksheet.Cells[2, nuemeroColumna, totalFilas + 1, nuemeroColumna].Style.Numberformat.Format = formatoContabilidadExcel;
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    // Each entry is a template such as "{0}2:{0}4". Filling in a letter gives
                    // "A2:A4", so every listed column is merged over the same run of rows. K, L
                    // and M are skipped here and are outlined by the next loop instead.
                    foreach (string rango in lstOrdenFilas)
                    {
                        worksheet.Cells[string.Format(rango, "A")].Merge = true;
                        worksheet.Cells[string.Format(rango, "B")].Merge = true;
                        worksheet.Cells[string.Format(rango, "C")].Merge = true;
                        worksheet.Cells[string.Format(rango, "D")].Merge = true;
                        worksheet.Cells[string.Format(rango, "E")].Merge = true;
                        worksheet.Cells[string.Format(rango, "F")].Merge = true;
                        worksheet.Cells[string.Format(rango, "G")].Merge = true;
                        worksheet.Cells[string.Format(rango, "H")].Merge = true;
                        worksheet.Cells[string.Format(rango, "I")].Merge = true;
                        worksheet.Cells[string.Format(rango, "J")].Merge = true;
                        worksheet.Cells[string.Format(rango, "N")].Merge = true;
                        worksheet.Cells[string.Format(rango, "O")].Merge = true;
                        worksheet.Cells[string.Format(rango, "P")].Merge = true;
                        worksheet.Cells[string.Format(rango, "Q")].Merge = true;
                    }

                    // Entries from listaOtFlujo are complete ranges such as "K2:M4", each outlined
                    // as one thick black box.
                    foreach (string rango in lstFlujo)
                    {
                        ExcelRange celda = worksheet.Cells[rango];
                        celda.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thick, Color.Black);
                    }

                    // Forces P and Q to two decimals over all data rows, after the type-based
                    // formats above, so this format wins for those columns.
                    worksheet.Cells[string.Format("P2:Q{0}", totalFilas + 1)].Style.Numberformat.Format = "#,##0.00";

                    // Autofit runs over header plus data. Vertical centering keeps the text of
                    // merged cells in the middle of their block.
                    using (ExcelRange autofitCells = worksheet.Cells[1, 1, totalFilas + 1, totalColumnas])
                    {
                        autofitCells.AutoFitColumns();
                        autofitCells.Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                    }

                    package.SaveAs(excelFile);
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown in an alert and not rethrown, so the caller gets
                // no sign that the file was not written.
                Mensajes.alert(ex.Message, "Exportar Información");
            }
        }

        /// <summary>
        /// Finds runs of two or more consecutive rows with the same "bordeValidar" text and returns
        /// them as sheet ranges over columns K to M. It walks the rows the same way as
        /// listaCombinar, so the trace given there also applies here. A table with fewer than two
        /// rows returns an empty list.
        /// </summary>
        private static List<string> listaOtFlujo(DataTable dt)
        {
            List<string> lstRangos = new List<string>();
            int inicio = 0;
            int fin = 0;
            bool enc = false;
            bool inicioOtro = false;

            // The outer bound stops one row early because a run needs at least one following row
            // to compare against.
            for (int x = 0; x < dt.Rows.Count - 1; x++)
            {
                inicio = x + 1;
                enc = false;

                for (int y = x + 1; y < dt.Rows.Count; y++)
                {
                    // Reaching the last row means no later run can start, so the outer loop stops
                    // after this pass even if the last row does not match.
                    if (y == dt.Rows.Count - 1) { inicioOtro = true; }
                    // Values are compared as text, so DBNull cells (which become an empty string)
                    // group with each other.
                    if (!dt.Rows[x]["bordeValidar"].ToString().Equals(dt.Rows[y]["bordeValidar"].ToString())) { break; }

                    // fin is the 1-based data position of the last matching row, so fin + 1 is its
                    // sheet row after the header offset.
                    fin = y + 1;
                    enc = true;
                }

                if (enc)
                {
                    lstRangos.Add(string.Format("{0}{1}:{2}{3}", "K", inicio + 1, "M", fin + 1));
                    // Sets x to the last row of the run, so the loop's x++ resumes at the first
                    // row after it.
                    x = fin - 1;
                }
                if (inicioOtro) { break; }
            }

            return lstRangos;
        }

        /// <summary>
        /// Same run search as listaOtFlujo, but over "Orden", and each range keeps "{0}" in place
        /// of the column letter so the caller can reuse it for several columns. Example with Orden
        /// A,A,A,B,C,C: x=0 matches rows 1 and 2 and stops at B, giving "{0}2:{0}4". B starts no
        /// run. x=4 matches row 5, which is also the last row, giving "{0}6:{0}7" and ending the
        /// search.
        /// </summary>
        private static List<string> listaCombinar(DataTable dt)
        {
            List<string> lstRangos = new List<string>();
            int inicio = 0;
            int fin = 0;
            bool enc = false;
            bool inicioOtro = false;

            for (int x = 0; x < dt.Rows.Count-1; x++)
            {
                inicio = x + 1;
                enc = false;

                for (int y = x + 1; y < dt.Rows.Count; y++)
                {
                    if (y == dt.Rows.Count - 1) { inicioOtro = true; }
                    if (!dt.Rows[x]["Orden"].ToString().Equals(dt.Rows[y]["Orden"].ToString())) { break; }

                    fin = y + 1;
                    enc = true;
                }

                if (enc)
                {
                    // The column slots are filled with the literal "{0}" rather than a letter,
                    // producing a format string for string.Format in exportarOrdenTaller.
                    lstRangos.Add(string.Format("{0}{1}:{2}{3}", "{0}", inicio + 1, "{0}", fin + 1));
                    x = fin - 1;
                }
                if (inicioOtro) { break; }
            }

            return lstRangos;
        }

        /// <summary>
        /// Lays out one question's summary on hoja. The title spans columns columnaInicial+2 to +4
        /// at filaInicial, headers sit on the next row, and answers start at filaInicial+2 with
        /// label, count and percentage in those three columns. The flags choose the answer set:
        /// esSiNo false always means the four-level rating scale, even if other flags are set. With
        /// esSiNo true, sonCincoRespuestas is checked before esUnoAlDiez. Survey types other than
        /// the three listed add nothing. chartName names the chart drawing, and EPPlus rejects a
        /// drawing name already used on the sheet.
        /// </summary>
        private static void generarGrafica(ExcelWorksheet hoja, DataTable dt,
            string columnaTabla, int filaInicial, int columnaInicial, string tituloGrafica, TipoEncuesta tipoEncuesta,
            string chartName, bool esSiNo = false, bool sonCincoRespuestas = false, bool esUnoAlDiez = false)
        {
            ExcelRange r;
            switch (tipoEncuesta)
            {
                case TipoEncuesta.POST_VENTA:
                case TipoEncuesta.MOSTRADOR:
                case TipoEncuesta.ENTREGA:

                    r = hoja.Cells[filaInicial, columnaInicial + 2, filaInicial, columnaInicial + 4];
                    r.Value = tituloGrafica;
                    r.Merge = true;
                    r.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    r.Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                    r.Style.Font.Size = 10;

                    hoja.Cells[filaInicial + 1, columnaInicial + 2].Value = "RESPUESTA";
                    hoja.Cells[filaInicial + 1, columnaInicial + 3].Value = "CANTIDAD";
                    hoja.Cells[filaInicial + 1, columnaInicial + 4].Value = "PORCENTAJE";

                    if (!esSiNo)
                    {
                        hoja.Cells[filaInicial + 2, columnaInicial + 2].Value = "Excelente";
                        hoja.Cells[filaInicial + 3, columnaInicial + 2].Value = "Bueno";
                        hoja.Cells[filaInicial + 4, columnaInicial + 2].Value = "Regular";
                        hoja.Cells[filaInicial + 5, columnaInicial + 2].Value = "Malo";

                        // Ratings are stored as '4' to '1' and counted into Excelente, Bueno,
                        // Regular and Malo. A null aggregate is treated as zero.
                        object objEx = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = '4'");
                        int ex = objEx != DBNull.Value ? Convert.ToInt32(objEx) : 0;
                        object objB = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = '3'");
                        int b = objB != DBNull.Value ? Convert.ToInt32(objB) : 0;
                        object objR = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = '2'");
                        int r1 = objR != DBNull.Value ? Convert.ToInt32(objR) : 0;
                        object objM = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = '1'");
                        int m = objM != DBNull.Value ? Convert.ToInt32(objM) : 0;

                        // Dividing by at least 1 avoids division by zero when no rating is found,
                        // in which case every percentage is 0. For example, 3 Excelente and 1
                        // Bueno give total 4, so Excelente shows 0.75, formatted as 75.0%.
                        int total = Math.Max(ex + b + r1 + m, 1);

                        hoja.Cells[filaInicial + 2, columnaInicial + 3].Value = ex;
                        hoja.Cells[filaInicial + 3, columnaInicial + 3].Value = b;
                        hoja.Cells[filaInicial + 4, columnaInicial + 3].Value = r1;
                        hoja.Cells[filaInicial + 5, columnaInicial + 3].Value = m;

                        // Rounding to three decimals matches the one-decimal percent format.
                        // Percentages are shares of the counted answers, not of all rows in dt.
                        hoja.Cells[filaInicial + 2, columnaInicial + 4].Value = Math.Round((double)ex / (double)total, 3);
                        hoja.Cells[filaInicial + 2, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                        hoja.Cells[filaInicial + 3, columnaInicial + 4].Value = Math.Round((double)b / (double)total, 3);
                        hoja.Cells[filaInicial + 3, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                        hoja.Cells[filaInicial + 4, columnaInicial + 4].Value = Math.Round((double)r1 / (double)total, 3);
                        hoja.Cells[filaInicial + 4, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                        hoja.Cells[filaInicial + 5, columnaInicial + 4].Value = Math.Round((double)m / (double)total, 3);
                        hoja.Cells[filaInicial + 5, columnaInicial + 4].Style.Numberformat.Format = "0.0%";

                        ExcelPieChart grafica = hoja.Drawings.AddChart(chartName, eChartType.Pie) as ExcelPieChart;
                        // EPPlus positions are zero-based here: row filaInicial+6 is 1-based row
                        // filaInicial+7, just below the last answer row. Column columnaInicial+1
                        // lines up with the label column.
                        grafica.SetPosition(filaInicial + 6, 0, columnaInicial + 1, 0);
                        grafica.SetSize(250, 150);
                        grafica.Title.Text = tituloGrafica;
                        grafica.Title.Font.Size = 7;
                        grafica.Title.Font.Bold = true;
                        // Counts in column +3 are the slice values, and the labels in column +2
                        // are the categories. Both span exactly the four answer rows.
                        ExcelPieChartSerie serie = (ExcelPieChartSerie)grafica.Series.Add(
                            hoja.Cells[filaInicial + 2, (columnaInicial + 3), (filaInicial + 5), (columnaInicial + 3)],
                            hoja.Cells[filaInicial + 2, (columnaInicial + 2), (filaInicial + 5), (columnaInicial + 2)]);
                        grafica.DataLabel.ShowPercent = true;
                        grafica.DataLabel.ShowCategory = true;
                        grafica.DataLabel.ShowLeaderLines = true;
                        grafica.DataLabel.Font.Bold = true;
                        grafica.DataLabel.Font.Size = 7;
                        // The legend is removed because each slice already shows its category and
                        // percent in its data label.
                        grafica.Legend.Remove();
                    }
                    else
                    {
                        if (sonCincoRespuestas)
                        {
                            hoja.Cells[filaInicial + 2, columnaInicial + 2].Value = "Recomendación";
                            hoja.Cells[filaInicial + 3, columnaInicial + 2].Value = "Redes sociales";
                            hoja.Cells[filaInicial + 4, columnaInicial + 2].Value = "Publicidad";
                            hoja.Cells[filaInicial + 5, columnaInicial + 2].Value = "Ubicación / Paso";
                            hoja.Cells[filaInicial + 6, columnaInicial + 2].Value = "Otro";

                            // Counts five fixed text answers. Each label must match the stored
                            // text exactly, including accents and spacing.
                            object objEx = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = 'Recomendación'");
                            int ex = objEx != DBNull.Value ? Convert.ToInt32(objEx) : 0;
                            object objB = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = 'Redes sociales'");
                            int b = objB != DBNull.Value ? Convert.ToInt32(objB) : 0;
                            object objR = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = 'Publicidad'");
                            int r1 = objR != DBNull.Value ? Convert.ToInt32(objR) : 0;
                            object objM = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = 'Ubicación / Paso'");
                            int m = objM != DBNull.Value ? Convert.ToInt32(objM) : 0;
                            object objO = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = 'Otro'");
                            int o = objO != DBNull.Value ? Convert.ToInt32(objO) : 0;

                            // Same zero guard as the rating scale, with five answers summed.
                            int total = Math.Max(ex + b + r1 + m + o, 1);

                            hoja.Cells[filaInicial + 2, columnaInicial + 3].Value = ex;
                            hoja.Cells[filaInicial + 3, columnaInicial + 3].Value = b;
                            hoja.Cells[filaInicial + 4, columnaInicial + 3].Value = r1;
                            hoja.Cells[filaInicial + 5, columnaInicial + 3].Value = m;
                            hoja.Cells[filaInicial + 6, columnaInicial + 3].Value = o;

                            hoja.Cells[filaInicial + 2, columnaInicial + 4].Value = Math.Round((double)ex / (double)total, 3);
                            hoja.Cells[filaInicial + 2, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                            hoja.Cells[filaInicial + 3, columnaInicial + 4].Value = Math.Round((double)b / (double)total, 3);
                            hoja.Cells[filaInicial + 3, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                            hoja.Cells[filaInicial + 4, columnaInicial + 4].Value = Math.Round((double)r1 / (double)total, 3);
                            hoja.Cells[filaInicial + 4, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                            hoja.Cells[filaInicial + 5, columnaInicial + 4].Value = Math.Round((double)m / (double)total, 3);
                            hoja.Cells[filaInicial + 5, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                            hoja.Cells[filaInicial + 6, columnaInicial + 4].Value = Math.Round((double)o / (double)total, 3);
                            hoja.Cells[filaInicial + 6, columnaInicial + 4].Style.Numberformat.Format = "0.0%";

                            ExcelPieChart grafica = hoja.Drawings.AddChart(chartName, eChartType.Pie) as ExcelPieChart;
                            // Same zero-based position as the four-answer chart. Here the table
                            // ends on row filaInicial+6, so the chart starts on the very next row.
                            grafica.SetPosition(filaInicial + 6, 0, columnaInicial + 1, 0);
                            grafica.SetSize(250, 150);
                            grafica.Title.Text = tituloGrafica;
                            grafica.Title.Font.Size = 7;
                            grafica.Title.Font.Bold = true;
                            ExcelPieChartSerie serie = (ExcelPieChartSerie)grafica.Series.Add(
                                hoja.Cells[filaInicial + 2, (columnaInicial + 3), (filaInicial + 6), (columnaInicial + 3)],
                                hoja.Cells[filaInicial + 2, (columnaInicial + 2), (filaInicial + 6), (columnaInicial + 2)]);
                            grafica.DataLabel.ShowPercent = true;
                            grafica.DataLabel.ShowCategory = true;
                            grafica.DataLabel.ShowLeaderLines = true;
                            grafica.DataLabel.Font.Bold = true;
                            grafica.DataLabel.Font.Size = 7;
                            grafica.Legend.Remove();
                        }
                        else
                        {
                            if(esUnoAlDiez)
                            {
                                // Uses the distinct values actually present in the column as
                                // answers, one row each, so the table length depends on the data.
                                DataView view = new DataView(dt);
                                DataTable tabla = view.ToTable(true, columnaTabla);

                                // index starts at 1 and is increased before use, so the first
                                // answer lands on filaInicial+2 like the fixed layouts.
                                int index = 1;

                                foreach(DataRow fila in tabla.Rows)
                                {
                                    index++;

                                    hoja.Cells[filaInicial + index, columnaInicial + 2].Value = fila[columnaTabla].ToString();

                                    // Single quotes are doubled so that a value containing an
                                    // apostrophe still forms a valid filter literal.
                                    object obj = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = '"+ fila[columnaTabla].ToString().Replace("'", "''") +"'");
                                    int cantidad = obj != DBNull.Value ? Convert.ToInt32(obj) : 0;

                                    hoja.Cells[filaInicial + index, columnaInicial + 3].Value = cantidad;
                                    // Unlike the fixed layouts, this divides by all rows in dt. An
                                    // empty dt yields no distinct values, so this line never runs
                                    // with a zero divisor.
                                    hoja.Cells[filaInicial + index, columnaInicial + 4].Value = Math.Round((double)cantidad / (double)dt.Rows.Count, 3);
                                    hoja.Cells[filaInicial + index, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                                }

                                ExcelPieChart grafica = hoja.Drawings.AddChart(chartName, eChartType.Pie) as ExcelPieChart;
                                // The chart row follows the data. For example, with three distinct
                                // values the table ends at 1-based row filaInicial+4, and
                                // zero-based row filaInicial+5 puts the chart on the next row.
                                grafica.SetPosition(filaInicial + tabla.Rows.Count + 2, 0, columnaInicial + 1, 0);
                                grafica.SetSize(250, 150);
                                grafica.Title.Text = tituloGrafica;
                                grafica.Title.Font.Size = 7;
                                grafica.Title.Font.Bold = true;
                                ExcelPieChartSerie serie = (ExcelPieChartSerie)grafica.Series.Add(
                                    hoja.Cells[filaInicial + 2, (columnaInicial + 3), (filaInicial + tabla.Rows.Count + 1), (columnaInicial + 3)],
                                    hoja.Cells[filaInicial + 2, (columnaInicial + 2), (filaInicial + tabla.Rows.Count + 1), (columnaInicial + 2)]);
                                grafica.DataLabel.ShowPercent = true;
                                grafica.DataLabel.ShowCategory = true;
                                grafica.DataLabel.ShowLeaderLines = true;
                                grafica.DataLabel.Font.Bold = true;
                                grafica.DataLabel.Font.Size = 7;
                                grafica.Legend.Remove();
                            }
                            else
                            {
                                hoja.Cells[filaInicial + 2, columnaInicial + 2].Value = "SI";
                                hoja.Cells[filaInicial + 3, columnaInicial + 2].Value = "NO";

                                // Only the exact texts "SI" and "NO" are counted. Any other value
                                // in the column counts toward neither answer nor the total.
                                object objEx = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = 'SI'");
                                int ex = objEx != DBNull.Value ? Convert.ToInt32(objEx) : 0;
                                object objB = dt.Compute("COUNT([" + columnaTabla + "])", "[" + columnaTabla + "] = 'NO'");
                                int b = objB != DBNull.Value ? Convert.ToInt32(objB) : 0;
                                int total = Math.Max(ex + b, 1);

                                hoja.Cells[filaInicial + 2, columnaInicial + 3].Value = ex;
                                hoja.Cells[filaInicial + 3, columnaInicial + 3].Value = b;

                                hoja.Cells[filaInicial + 2, columnaInicial + 4].Value = Math.Round((double)ex / (double)total, 3);
                                hoja.Cells[filaInicial + 2, columnaInicial + 4].Style.Numberformat.Format = "0.0%";
                                hoja.Cells[filaInicial + 3, columnaInicial + 4].Value = Math.Round((double)b / (double)total, 3);
                                hoja.Cells[filaInicial + 3, columnaInicial + 4].Style.Numberformat.Format = "0.0%";

                                ExcelPieChart grafica = hoja.Drawings.AddChart(chartName, eChartType.Pie) as ExcelPieChart;
                                // Uses the same zero-based row as the other fixed layouts, which
                                // leaves blank rows below this two-answer table.
                                grafica.SetPosition(filaInicial + 6, 0, columnaInicial + 1, 0);
                                grafica.SetSize(250, 150);
                                grafica.Title.Text = tituloGrafica;
                                grafica.Title.Font.Size = 7;
                                grafica.Title.Font.Bold = true;
                                ExcelPieChartSerie serie = (ExcelPieChartSerie)grafica.Series.Add(
                                    hoja.Cells[filaInicial + 2, (columnaInicial + 3), (filaInicial + 3), (columnaInicial + 3)],
                                    hoja.Cells[filaInicial + 2, (columnaInicial + 2), (filaInicial + 3), (columnaInicial + 2)]);
                                grafica.DataLabel.ShowPercent = true;
                                grafica.DataLabel.ShowCategory = true;
                                grafica.DataLabel.ShowLeaderLines = true;
                                grafica.DataLabel.Font.Bold = true;
                                grafica.DataLabel.Font.Size = 7;
                                grafica.Legend.Remove();
                            }
                            
                        }
                    }

                    break;
            }
        }
    }
}
