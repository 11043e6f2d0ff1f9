/*
 * Shared helpers for WinForms screens: text-box key filters, spelling amounts out in Spanish
 * words, building delivery comments, grid totals, status labels, printer checks and FTP transfer
 * of images and plain files. The comment builders read and rewrite a TextBox and return the
 * delivery-day text through a ref string, which callers keep and pass back on the next call. Grid
 * helpers read cells with ToString and double.Parse, so those cells must be non-null and numeric
 * in the current culture. FTP helpers combine the class's ftpServer, ftpUsuario, ftpPassword and
 * servidorLocal values with an "images/" or "files/" folder chosen by ArchivoFTP;
 * obtenerArchivoSqlFtp calls validarArchivoFtp before downloading, and guardarImagen and
 * subirImagenFtp end by calling subirArchivoFtp. Status and error feedback goes through Mensajes.
 */
using Common.Cache;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Printing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Common.Utils
{
    public static partial class Utils
    {
        /// <summary>
        /// Win32 tree-view values for use with SendMessage: 61440 is 0xF000, and TVM_SETITEM equals
        /// TV_FIRST plus 63 (4352 + 63 = 4415).
        /// </summary>
        public const int TVIF_STATE = 8;
        public const int TVIS_STATEIMAGEMASK = 61440;
        public const int TV_FIRST = 4352;
        public const int TVM_SETITEM = 4415;

        /// <summary>
        /// Public binding to user32 SendMessage that discards the result and takes plain int
        /// arguments; the private overload below binds the same native entry point with
        /// pointer-sized types.
        /// </summary>
        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        public static extern void SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// ReleaseCapture releases mouse capture from whichever window in the calling thread holds
        /// it.
        /// </summary>
        [DllImport("user32.DLL", EntryPoint = "ReleaseCapture")]
        public static extern void ReleaseCapture();

        /// <summary>
        /// Private overload with IntPtr arguments and result; it can coexist with the public one
        /// because the parameter types differ.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// KeyPress handler that lets through digits, control keys such as Backspace, separator
        /// characters and a single decimal point. The sender must be a TextBox, because the cast
        /// throws otherwise. Example: with "3.5" already typed, another '.' is dropped; with "35"
        /// it is accepted.
        /// </summary>
        public static void soloNumerosDecimal(object sender, KeyPressEventArgs e)
        {
            var tx = (TextBox)sender;

            // This test must come before the allow-list below, which would otherwise accept every
            // '.'.
            if (tx.Text.Contains(".") && e.KeyChar == '.')
            {
                e.Handled = true;
                return;
            }

            // Handled = false lets the control insert the character; anything else falls through
            // to Handled = true and is discarded.
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsSeparator(e.KeyChar) || e.KeyChar == '.')
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Case-insensitive parse of a member name into T, so
        /// ParseEnum&lt;EstatusVentas&gt;("pagado") yields EstatusVentas.PAGADO. Enum.Parse throws
        /// ArgumentException when no member matches or when T is not an enum type.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Membership test using the list's default equality comparer; a null list throws.
        /// </summary>
        public static bool inList<T>(T valorValidar, List<T> valores)
        {
            return valores.Contains(valorValidar);
        }

        /// <summary>
        /// Params form, so callers can write inList(x, a, b, c); it uses LINQ Contains on the
        /// array.
        /// </summary>
        public static bool inList<T>(T valorValidar, params T[] valores)
        {
            return valores.Contains(valorValidar);
        }

        /// <summary>
        /// Counts pages when each page holds one row fewer than Mensajes.numeroFilasPorPagina,
        /// rounding up. Example: with numeroFilasPorPagina 11 a page holds 10, so 25 products give
        /// 25 / 10 = 2, plus one page for the remainder 5, for 3 pages in all. Zero or negative
        /// totals return 0. numeroFilasPorPagina must be greater than 1, or the modulo divides by
        /// zero.
        /// </summary>
        public static int numeroPaginas(int totalProductos)
        {
            var totalGrupos = 0;
            if (totalProductos > 0)
            {
                // Capacity per page is one less than the configured row count.
                var productosPagMax = Mensajes.numeroFilasPorPagina - 1;
                var residuoProductos = totalProductos % productosPagMax;
                totalGrupos = totalProductos / productosPagMax;

                // A partly filled last page counts as a full page.
                if (residuoProductos > 0)
                    totalGrupos++;
            }
            return totalGrupos;
        }

        /// <summary>
        /// Same filter as soloNumerosDecimal but without the decimal point: digits, control keys
        /// and separators pass, and everything else is dropped. It never casts sender, so it works
        /// on any control that raises KeyPress.
        /// </summary>
        public static void soloNumeros(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsSeparator(e.KeyChar))
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Spells an amount as uppercase Spanish words followed by the cents as a two-digit
        /// fraction. Example: 1234.56 splits into 1234 and 56 and gives "MIL DOSCIENTOS TREINTA Y
        /// CUATRO PESOS 56 /100". The words for the integer part come from the private double
        /// overload.
        /// </summary>
        public static string NumeroALetras(decimal numero)
        {
            // The integer part is truncated, not rounded, so 9.99 gives 9 and leaves 0.99 for the
            // cents.
            var parteEntera = Convert.ToInt64(Math.Truncate(numero));
            // Cents are the fractional remainder times 100; Convert.ToInt32 rounds any leftover
            // fraction to the nearest integer, with ties going to the even number.
            var parteDecimal = Convert.ToInt32(Math.Round((numero - parteEntera) * 100, 2));
            var cadenaParteDecimal = "";
            // The "0,0" format forces at least two digits, so 5 cents prints as "05" and zero
            // prints as "00".
            cadenaParteDecimal = string.Format(" PESOS {0:0,0} /100", parteDecimal);
            var cadenaParteEntera = NumeroALetras(Convert.ToDouble(parteEntera));
            var cadenaResultado = cadenaParteEntera + cadenaParteDecimal;
            return cadenaResultado;
        }

        /// <summary>
        /// Recursive cascade that turns a whole number into Spanish words. Branch order matters,
        /// because each test assumes every earlier one failed: "value &lt; 20" only sees 16 to 19,
        /// and the "&lt; 100" branch only sees tens plus units. Compound values recurse on their
        /// parts: 17 gives "DIECI" + "SIETE", 45 gives "CUARENTA Y CINCO", 200 gives "DOS" +
        /// "CIENTOS" and 25000 gives "VEINTICINCO MIL". BILLON here stands for 10^12.
        /// </summary>
        private static string NumeroALetras(double value)
        {
            // Any fraction is dropped first so the equality tests below compare whole numbers.
            value = Math.Truncate(value);
            string Num2Text;
            if (value == 0) Num2Text = "CERO";
            else if (value == 1) Num2Text = "UNO";
            else if (value == 2) Num2Text = "DOS";
            else if (value == 3) Num2Text = "TRES";
            else if (value == 4) Num2Text = "CUATRO";
            else if (value == 5) Num2Text = "CINCO";
            else if (value == 6) Num2Text = "SEIS";
            else if (value == 7) Num2Text = "SIETE";
            else if (value == 8) Num2Text = "OCHO";
            else if (value == 9) Num2Text = "NUEVE";
            else if (value == 10) Num2Text = "DIEZ";
            else if (value == 11) Num2Text = "ONCE";
            else if (value == 12) Num2Text = "DOCE";
            else if (value == 13) Num2Text = "TRECE";
            else if (value == 14) Num2Text = "CATORCE";
            else if (value == 15) Num2Text = "QUINCE";
            else if (value < 20) Num2Text = "DIECI" + NumeroALetras(value - 10);
            else if (value == 20) Num2Text = "VEINTE";
            else if (value < 30) Num2Text = "VEINTI" + NumeroALetras(value - 20);
            else if (value == 30) Num2Text = "TREINTA";
            else if (value == 40) Num2Text = "CUARENTA";
            else if (value == 50) Num2Text = "CINCUENTA";
            else if (value == 60) Num2Text = "SESENTA";
            else if (value == 70) Num2Text = "SETENTA";
            else if (value == 80) Num2Text = "OCHENTA";
            else if (value == 90) Num2Text = "NOVENTA";
            else if (value < 100) Num2Text = NumeroALetras(Math.Truncate(value / 10) * 10) + " Y " + NumeroALetras(value % 10);
            else if (value == 100) Num2Text = "CIEN";
            else if (value < 200) Num2Text = "CIENTO " + NumeroALetras(value - 100);
            else if (value == 200 || value == 300 || value == 400 || value == 600 || value == 800) Num2Text = NumeroALetras(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Num2Text = "QUINIENTOS";
            else if (value == 700) Num2Text = "SETECIENTOS";
            else if (value == 900) Num2Text = "NOVECIENTOS";
            else if (value < 1000) Num2Text = NumeroALetras(Math.Truncate(value / 100) * 100) + " " + NumeroALetras(value % 100);
            else if (value == 1000) Num2Text = "MIL";
            else if (value < 2000) Num2Text = "MIL " + NumeroALetras(value % 1000);
            else if (value < 1000000)
            {
                // For thousands from 2000 up, the count of thousands is spelled recursively and
                // the remainder is added only when it is non-zero: 3000 is "TRES MIL" and 3005 is
                // "TRES MIL CINCO".
                Num2Text = NumeroALetras(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + NumeroALetras(value % 1000);
            }
            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + NumeroALetras(value % 1000000);
            else if (value < 1000000000000)
            {
                // For millions from 2,000,000 up, the count is spelled and then any remainder:
                // 3,500,000 gives "TRES MILLONES" followed by "QUINIENTOS MIL".
                Num2Text = NumeroALetras(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + NumeroALetras(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + NumeroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // For values of 2 x 10^12 and above, the count of 10^12 units is spelled, then any
                // remainder below 10^12.
                Num2Text = NumeroALetras(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Num2Text = Num2Text + " " + NumeroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return Num2Text;
        }

        /// <summary>
        /// Rebuilds the comments box as " | "-separated sections whose first section is always the
        /// delivery day, then adds or removes marker sections to match the flags. Example: text
        /// "martes 06 | *EXPRESS* | nota", dia formatting as "LUNES 05" and not today, esExpress
        /// false and esTransferencia true give sections "LUNES 05", "nota" and "*TRANSFER*", so the
        /// box shows "LUNES 05 | NOTA | *TRANSFER* | ". The day text also goes out through
        /// diaEntregaRemision and overwrites whatever came in.
        /// </summary>
        public static string diaSemanaString(DateTime dia, bool esExpress, bool esTransferencia, bool esMejoravit, TextBox txtComentarios, ref string diaEntregaRemision, bool limpiar = false, bool esClienteSeLoLleva = false)
        {
            // The box text is captured and the box cleared; it is only refilled at the end.
            var comentarios = new StringBuilder(txtComentarios.Text.Trim());
            txtComentarios.Text = "";
            var comentariosCalculados = "";
            var conceptoTRANFERENCIAConstante = "*TRANSFER*";
            var conceptoEXPRESSConstante = "*EXPRESS*";
            var conceptoCLCUSTOMERConstante = "*CL LLEVA*";
            var conceptoMEJORAVITConstante = "*MEJORAVIT*";

            var listadoSecciones = new List<string>();

            //por default el primer concepto es el dia de entrega
            diaEntregaRemision = dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper();

            // Comparing short date strings compares calendar days in the current culture, so the
            // time of day is ignored.
            if (dia.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                diaEntregaRemision = "HOY " + dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper();
            }

            //si esta vacio
            if (comentarios.ToString().Trim().Length == 0 | limpiar)
            {
                // Both operands of the single | are evaluated; an empty box or limpiar set
                // discards the existing sections and restarts from the day alone.
                comentarios = new StringBuilder(diaEntregaRemision);
            }

            // Split always returns at least one element, so the assignment to index 0 that follows
            // is always valid and replaces whatever day was there.
            listadoSecciones = comentarios.ToString().Trim().Split('|').ToList();
            comentarios = new StringBuilder("");
            //limpiamos espacios
            listadoSecciones = listadoSecciones.Select(x => x.Trim()).ToList();
            //cambiar valores del concepto DIA de entrega
            listadoSecciones[0] = diaEntregaRemision;

            //Cambiar lo que sea requerido
            if (esMejoravit)
            {
                // Markers match whole sections exactly and case-sensitively after trimming; a
                // marker that is already present is not added twice, and Remove deletes only its
                // first occurrence.
                if (!listadoSecciones.Contains(conceptoMEJORAVITConstante))
                    listadoSecciones.Add(conceptoMEJORAVITConstante);
            }
            else
            {
                if (listadoSecciones.Contains(conceptoMEJORAVITConstante))
                    listadoSecciones.Remove(conceptoMEJORAVITConstante);
            }

            //Agrupar metodos de pago
            if (esTransferencia)
            {
                // Markers added with Add go to the end, after any sections the user typed.
                if (!listadoSecciones.Contains(conceptoTRANFERENCIAConstante))
                    listadoSecciones.Add(conceptoTRANFERENCIAConstante);
            }
            else
            {
                if (listadoSecciones.Contains(conceptoTRANFERENCIAConstante))
                    listadoSecciones.Remove(conceptoTRANFERENCIAConstante);
            }


            //Agrupar express
            if (esExpress)
            {
                if (!listadoSecciones.Contains(conceptoEXPRESSConstante))
                    listadoSecciones.Add(conceptoEXPRESSConstante);
            }
            else
            {
                if (listadoSecciones.Contains(conceptoEXPRESSConstante))
                    listadoSecciones.Remove(conceptoEXPRESSConstante);
            }


            //Agrupar cliente se lo lleva
            if (esClienteSeLoLleva)
            {
                // The customer-pickup marker is inserted at index 1 so it sits right after the day
                // instead of at the end.
                if (!listadoSecciones.Contains(conceptoCLCUSTOMERConstante))
                    listadoSecciones.Insert(1, conceptoCLCUSTOMERConstante);
            }
            else
            {
                if (listadoSecciones.Contains(conceptoCLCUSTOMERConstante))
                    listadoSecciones.Remove(conceptoCLCUSTOMERConstante);
            }

            // unirComentarios drops blank sections and follows each kept section with " | ".
            comentariosCalculados = unirComentarios(listadoSecciones);

            // Aplicando los nuevos comentarios
            if (comentariosCalculados.Trim().Length > 0)
            {
                // Only the text box copy is upper-cased; the returned string keeps user sections
                // in the case they were typed.
                comentarios.Append(comentariosCalculados.ToUpper());
            }
            txtComentarios.Text = comentarios.ToString();
            return comentariosCalculados;
        }

        /// <summary>
        /// Joins the non-blank sections, each trimmed and followed by " | ", so ["A", " ", "B"]
        /// gives "A | B | " and an empty list gives "".
        /// </summary>
        private static string unirComentarios(List<string> listadoSecciones)
        {
            StringBuilder sectionsText = new StringBuilder("");
            foreach (string section in listadoSecciones)
            {
                if (section.Trim().Length > 0)
                {
                    sectionsText.Append(section.Trim() + " | ");
                }
            }
            return sectionsText.ToString();
        }

        /// <summary>
        /// String-based variant that edits the box text in place instead of splitting it into
        /// sections. It remembers the first section, toggles "TRANSFER | " and "EXPRESS | "
        /// substrings, makes sure the text ends in a pipe, then swaps the first section for the new
        /// day. The box is rewritten only when its text still contains diaEntregaRemision;
        /// otherwise an alert is shown unless limpiar is set. The return value is always an empty
        /// string, and results come back through txtComentarios and diaEntregaRemision.
        /// </summary>
        public static string diaSemanaStringBKP(DateTime dia, bool agregarFecha, bool esExpress, bool esTransferencia, TextBox txtComentarios, ref string diaEntregaRemision, bool limpiar = false)
        {
            var comentarioCalculado = "";
            var diaSemana = "";
            var cTransfer = "TRANSFER | ";
            var cExpress = "EXPRESS | ";
            var cPrimeraSeccionComentarios = "";
            // The first section is captured with its trailing "| " before any edit so it can be
            // found and replaced later: "LUNES 05 10:00 | NOTA" gives "LUNES 05 10:00 | ". Without
            // a pipe in the box it stays empty and no replacement happens.
            if (txtComentarios.Text.Trim().Length > 0 && txtComentarios.Text.Contains("|"))
            {
                cPrimeraSeccionComentarios = txtComentarios.Text.Split('|')[0] + "| ";
            }
            // Unlike the section-based overload, a day other than today includes hours and
            // minutes, such as "LUNES 05 10:00".
            diaSemana = dia.ToString("dddd dd HH:mm", new CultureInfo("es-ES")).ToUpper();

            if (dia.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                diaSemana = "HOY " + dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper();
            }
            diaSemana += " | ";

            // A delivery day passed in by the caller is kept as is; only a null or blank one is
            // computed here, with a trailing " | " so it matches a whole section.
            if (diaEntregaRemision == null || diaEntregaRemision.Trim().Length == 0)
            {
                diaEntregaRemision = dia.ToString("dddd dd HH:mm", new CultureInfo("es-ES")).ToUpper() + " | ";
                if (dia.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    diaEntregaRemision = "HOY " + dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper() + " | ";
                }
                else
                {
                    // When the computed day is not today, an uppercase "HOY" left in the box is
                    // removed; the test upper-cases the text, but Replace is case-sensitive.
                    if (txtComentarios.Text.Trim().ToUpper().Contains("HOY"))
                    {
                        txtComentarios.Text = txtComentarios.Text.Replace("HOY", "").Trim();
                    }
                }
            }

            //si esta vacio
            if (limpiar || txtComentarios.Text.Trim().Length == 0)
            {
                txtComentarios.Text = diaEntregaRemision;
            }

            var comentarios = txtComentarios.Text.ToUpper();

            // Each marker is a plain substring that includes its trailing " | ": it is appended
            // once when the flag is set, and every occurrence is removed when the flag is not set.
            if (esTransferencia)
            {
                if (!comentarios.Contains(cTransfer))
                {
                    comentarios += cTransfer;
                }
            }
            else
            {
                comentarios = comentarios.Replace(cTransfer, "");
            }

            if (esExpress)
            {
                if (!comentarios.Contains(cExpress))
                {
                    comentarios += cExpress;
                }
            }
            else
            {
                comentarios = comentarios.Replace(cExpress, "");
            }

            // agregarPipe reads the last character and needs at least one non-blank one, so this
            // length check guards the call.
            var largo = comentarios.Trim().Length;
            if (largo > 0)
            {
                comentarios = agregarPipe(comentarios);
            }

            if (comentarios != null && comentarios.Trim().Length > 0)
            {
                // The text must contain diaEntregaRemision verbatim for the day to change. Replace
                // swaps every occurrence of the remembered first section for the new day, and the
                // new day becomes the caller's diaEntregaRemision for the next call.
                if (comentarios.Contains(diaEntregaRemision))//hay que cambiar la fecha de entrega
                {
                    if (cPrimeraSeccionComentarios.Trim().Length > 0)
                        comentarios = comentarios.Replace(cPrimeraSeccionComentarios, diaSemana);

                    txtComentarios.Text = comentarios.ToUpper();
                    diaEntregaRemision = diaSemana;
                }
                else
                {
                    // In this branch txtComentarios keeps its earlier text, so the marker edits
                    // made above are not written back.
                    if (!limpiar)
                        Mensajes.alert("No se pudo cambiar el dia de entrega en los comentarios. Favor de validar.", "Ajuste de datos");
                }
            }
            return comentarioCalculado;
        }

        // Sobrecarga de método para rentas de andamios
        public static string diaSemanaString(DateTime dia, bool agregarFecha, bool esExpress, bool esTransferencia, TextBox txtComentarios, ref string diaEntregaRemision, string fechaFinAndamios, ref string periodoAndamios, bool limpiar = false)
        {
            // Follows diaSemanaStringBKP step by step with two differences: the day is formatted
            // without the time, and a period section built from cPeriodoAndamios is kept in the
            // text and passed back through the ref periodoAndamios. The returned value is likewise
            // always empty.
            var comentarioCalculado = "";
            var diaSemana = "";
            var cTransfer = "TRANSFER | ";
            var cExpress = "EXPRESS | ";
            var cPeriodoAndamios = "";
            // Template filled with dia's short date and fechaFinAndamios; the trailing " | " makes
            // it a whole section.
            cPeriodoAndamios = "DE:{0} A:{1} | ";
            var cPrimeraSeccionComentarios = "";
            if (txtComentarios.Text.Trim().Length > 0 && txtComentarios.Text.Contains("|"))
            {
                cPrimeraSeccionComentarios = txtComentarios.Text.Split('|')[0] + "| ";
            }
            diaSemana = dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper();

            if (dia.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                diaSemana = "HOY " + dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper();
            }
            diaSemana += " | ";

            if (diaEntregaRemision == null || diaEntregaRemision.Trim().Length == 0)
            {
                diaEntregaRemision = dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper() + " | ";
                if (dia.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    diaEntregaRemision = "HOY " + dia.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper() + " | ";
                }
                else
                {
                    if (txtComentarios.Text.Trim().ToUpper().Contains("HOY"))
                    {
                        txtComentarios.Text = txtComentarios.Text.Replace("HOY", "").Trim();
                    }
                }
            }

            //si esta vacio
            if (limpiar || txtComentarios.Text.Trim().Length == 0)
            {
                txtComentarios.Text = diaEntregaRemision;
            }

            var comentarios = txtComentarios.Text.ToUpper();

            if (esTransferencia)
            {
                if (!comentarios.Contains(cTransfer))
                {
                    comentarios += cTransfer;
                }
            }
            else
            {
                comentarios = comentarios.Replace(cTransfer, "");
            }

            if (esExpress)
            {
                if (!comentarios.Contains(cExpress))
                {
                    comentarios += cExpress;
                }
            }
            else
            {
                comentarios = comentarios.Replace(cExpress, "");
            }

            // With an end date, the remembered period text is replaced by a freshly formatted one
            // and the ref is updated; if the text lacks it, the remembered value is appended
            // unchanged. periodoAndamios must not be null here, because string.Contains throws
            // ArgumentNullException. Without an end date the period section is left untouched.
            if (fechaFinAndamios != null)
            {
                if (comentarios.Contains(periodoAndamios))
                {
                    comentarios = comentarios.Replace(periodoAndamios, string.Format(cPeriodoAndamios, dia.ToShortDateString(), fechaFinAndamios));
                    periodoAndamios = string.Format(cPeriodoAndamios, dia.ToShortDateString(), fechaFinAndamios);
                }
                else
                    comentarios += periodoAndamios;
            }

            var largo = comentarios.Trim().Length;
            if (largo > 0)
            {
                comentarios = agregarPipe(comentarios);
            }

            if (comentarios != null && comentarios.Trim().Length > 0)
            {
                // Same day replacement as in diaSemanaStringBKP; the period section has already
                // been updated, so it is written back along with the day.
                if (comentarios.Contains(diaEntregaRemision))//hay que cambiar la fecha de entrega
                {
                    if (cPrimeraSeccionComentarios.Trim().Length > 0)
                        comentarios = comentarios.Replace(cPrimeraSeccionComentarios, diaSemana);

                    txtComentarios.Text = comentarios.ToUpper();
                    diaEntregaRemision = diaSemana;
                }
                else
                {
                    if (!limpiar)
                        Mensajes.alert("No se pudo cambiar el dia de entrega en los comentarios. Favor de validar.", "Ajuste de datos");
                }
            }
            return comentarioCalculado;
        }

        /// <summary>
        /// Makes the text end with a pipe followed by exactly one space: "LUNES 05 | NOTA" becomes
        /// "LUNES 05 | NOTA | ", and "A |   " becomes "A | ". Last() throws
        /// InvalidOperationException on empty or whitespace-only text, so callers check the trimmed
        /// length first.
        /// </summary>
        public static string agregarPipe(string texto)
        {
            var pipe = texto.Trim().Last().ToString();
            if (!pipe.Equals("|"))
            {
                texto += " | ";
            }
            return texto.Trim() + " ";
        }


        /// <summary>
        /// Returns true as soon as any row's cell at index 1 equals one of three fixed codes,
        /// compared as exact strings. Every row must hold a value in that cell, because ToString is
        /// called on it directly.
        /// </summary>
        public static bool remisionTieneEnvio(DataGridView grid)
        {
            var tieneEnvio = false;
            foreach (DataGridViewRow fila in grid.Rows)
            {
                if (fila.Cells[1].Value.ToString().Equals("999999") ||
                         fila.Cells[1].Value.ToString().Equals("9999999") || fila.Cells[1].Value.ToString().Equals("99999999"))
                {
                    tieneEnvio = true;
                    break;
                }
            }
            return tieneEnvio;
        }

        /// <summary>
        /// Copies a chosen image into the local images folder, named after the product id, then
        /// uploads it over FTP under the same file name. Example: id 42 and a source named a.JPG
        /// give "&lt;servidorLocal&gt;images/42.jpg". errorCatch is updated before each step so the
        /// alert names the step that failed, and the alert shows the stack trace. FTP failures
        /// appear only as a false result, since subirArchivoFtp catches its own exceptions.
        /// </summary>
        public static bool guardarImagen(long idProducto, string direccionArchivo)
        {
            string localPath = string.Format("{0}{1}", servidorLocal + "images/", idProducto.ToString() + System.IO.Path.GetExtension(direccionArchivo).ToLower());
            var errorCatch = "Error al intentar eliminar para reemplazar la imagen del producto";
            try
            {
                // The old copy is deleted first because File.Copy without the overwrite flag
                // throws when the target exists.
                if (File.Exists(localPath))
                {
                    File.Delete(localPath);
                }
                errorCatch = "Error al intentar copiar la imagen al repositorio";
                File.Copy(direccionArchivo, localPath);
                return subirArchivoFtp(ArchivoFTP.IMAGEN, localPath, ftpServer, Path.GetFileName(localPath));
            }
            catch (Exception ex)
            {
                Mensajes.alert(errorCatch + " " + ex.StackTrace, "Imagenes de productos");
                return false;
            }
        }

        /// <summary>
        /// Uploads again an image already saved locally as "&lt;id&gt;.jpg". A missing file returns
        /// false without an alert, because errorCatch is shown only from the catch block.
        /// </summary>
        public static bool subirImagenFtp(long idProducto)
        {
            string localPath = string.Format("{0}{1}", servidorLocal + "images/", idProducto.ToString() + ".jpg");
            var errorCatch = "Error al intentar eliminar para reemplazar la imagen del producto";
            try
            {
                if (!File.Exists(localPath))
                {
                    errorCatch = "La imagen no existe";
                    return false;
                }
                return subirArchivoFtp(ArchivoFTP.IMAGEN, localPath, ftpServer, Path.GetFileName(localPath));
            }
            catch (Exception ex)
            {
                Mensajes.alert(errorCatch + " " + ex.StackTrace, "Imagenes de productos");
                return false;
            }
        }

        /// <summary>
        /// Checks that a remote file exists by asking the server for its size; the response content
        /// is not used. Any failure, such as a missing file, rejected credentials or an unreachable
        /// server, gives false.
        /// </summary>
        public static bool validarArchivoFtp(ArchivoFTP archivoFTP, string fileName)
        {
            string uriString = "";
            switch (archivoFTP)
            {
                case ArchivoFTP.IMAGEN:
                    uriString = ftpServer + "images/";
                    break;
                case ArchivoFTP.ARCHIVO_PLANO:
                    uriString = ftpServer + "files/";
                    break;
            }
            uriString += fileName;

            var ftpRequest = (FtpWebRequest)FtpWebRequest.Create(uriString);
            ftpRequest.Credentials = new NetworkCredential(ftpUsuario, ftpPassword);
            ftpRequest.Method = WebRequestMethods.Ftp.GetFileSize;

            try
            {
                using (var ftpResponse = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Requires both "&lt;base&gt;.pdf" and "&lt;base&gt;.xml" to exist; the argument is the
        /// path without an extension, and any exception also gives false.
        /// </summary>
        public static bool validarArchivosExistentesCFDI(string rutaComprobantesSDK)
        {
            try
            {
                if (!File.Exists(rutaComprobantesSDK + ".pdf"))
                    return false;

                if (!File.Exists(rutaComprobantesSDK + ".xml"))
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uploads a whole local file in binary mode to the images or files folder of the given
        /// server under the name destino. The ftpServer parameter hides the class field of the same
        /// name, so the address comes from the caller. The file is read fully into memory so
        /// ContentLength can be set before the request stream opens. Any exception, including a
        /// missing local file, returns false.
        /// </summary>
        public static bool subirArchivoFtp(ArchivoFTP archivoFTP, string pathfile, string ftpServer, string destino)
        {
            string uriString = "";
            switch (archivoFTP)
            {
                case ArchivoFTP.IMAGEN:
                    uriString = ftpServer + "images/";
                    break;
                case ArchivoFTP.ARCHIVO_PLANO:
                    uriString = ftpServer + "files/";
                    break;
            }
            try
            {
                var requestUri = uriString + destino;
                var ftpRequest = (FtpWebRequest)FtpWebRequest.Create(requestUri);
                ftpRequest.UseBinary = true;
                ftpRequest.Credentials = new NetworkCredential(ftpUsuario, ftpPassword);
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

                var bytes = File.ReadAllBytes(pathfile);
                ftpRequest.ContentLength = bytes.Length;

                using (var ftpRequestStream = ftpRequest.GetRequestStream())
                {
                    ftpRequestStream.Write(bytes, 0, bytes.Length);
                }
                // Waiting for the response makes the method return only after the server has
                // answered the upload, and closing the response releases it.
                ftpRequest.GetResponse().Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false, after an alert, when the named queue holds more than one job or reports a
        /// paper problem, an error, unavailability or offline status; one pending job passes and
        /// two fail. A name that matches no local or connected queue returns true, so unknown
        /// printers never block printing. Names are compared on FullName, ignoring case.
        /// </summary>
        public static bool validarEstatusImpresora(string nombreImpresora)
        {
            using var server = new PrintServer();

            using var queues = server.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections });

            if (queues == null)
                return true;

            using var queue = queues.Where(x => x.FullName.ToLower().Equals(nombreImpresora.ToLower())).FirstOrDefault();

            if (queue == null)
                return true;

            // Refresh reloads the queue's properties so the checks below see its current state and
            // not the values read during enumeration.
            queue.Refresh();

            if (queue.NumberOfJobs > 1 || queue.HasPaperProblem || queue.IsInError || (queue.IsNotAvailable) || queue.IsOffline)
            {
                Mensajes.alert($"Existen {queue.NumberOfJobs} impresiones pendientes para la impresora {nombreImpresora}. Favor de validar", "Validación de Impresiones");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Downloads a remote image or plain file into the matching local folder under the same
        /// name, but only after validarArchivoFtp confirms it exists, which takes a separate FTP
        /// request. FileMode.Create overwrites any existing local copy. Errors are swallowed, and
        /// the method returns 0 whether or not anything was downloaded.
        /// </summary>
        public static int obtenerArchivoSqlFtp(ArchivoFTP archivoFTP, string nombreArchivo)
        {
            string uriString = "";
            string localPath = "";
            switch (archivoFTP)
            {
                case ArchivoFTP.IMAGEN:
                    uriString = ftpServer + "images/" + nombreArchivo;
                    localPath = servidorLocal + "images/";
                    break;
                case ArchivoFTP.ARCHIVO_PLANO:
                    uriString = ftpServer + "files/" + nombreArchivo;
                    localPath = servidorLocal + "files/";
                    break;
            }

            var existeImagen = validarArchivoFtp(archivoFTP, nombreArchivo);

            try
            {
                if (existeImagen)
                {
                    var ftpRequest = (FtpWebRequest)FtpWebRequest.Create(uriString);
                    ftpRequest.Credentials = new NetworkCredential(ftpUsuario, ftpPassword);
                    ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                    ftpRequest.UseBinary = true;
                    using (var ftpResponse = (FtpWebResponse)ftpRequest.GetResponse())
                    {
                        using (var fileStream = ftpResponse.GetResponseStream())
                        {
                            using (var localFileStream = new FileStream(localPath + nombreArchivo, FileMode.Create))
                            {
                                // Copies in chunks of 102400 bytes; the loop ends after a read
                                // returns 0, and that final zero-length write changes nothing.
                                byte[] byteBuffer = new byte[102400];
                                var bytesRead = 0;
                                do
                                {
                                    bytesRead = fileStream.Read(byteBuffer, 0, byteBuffer.Length);
                                    localFileStream.Write(byteBuffer, 0, bytesRead);
                                    localFileStream.Flush();
                                } while (bytesRead != 0);
                                localFileStream.Flush();
                                localFileStream.Close();
                            }
                        }
                    }
                }
            }
            catch
            {
                //No existe la imagen...
            }
            return 0;
        }

        /// <summary>
        /// Recomputes a row's amount as quantity times price and writes it with the "N" format; a
        /// null row is ignored. When the row has at least 11 cells and aplicaTmpImporte is set, the
        /// same value is copied into cell index 10. When a weight column name is given, the row's
        /// total weight is quantity times unit weight, formatted N2. Example: quantity 3 and price
        /// 12.5 give "37.50" in a culture with two default decimals.
        /// </summary>
        public static void cambiarImporte(DataGridViewRow fila, int columnaCantidad, int columnaPrecio, int columnaIva, int columnaImporte, bool aplicaTmpImporte, string columnaPesoProducto, string columnaPesoTotal)
        {
            if (fila != null)
            {
                // Cells may hold "N"-formatted strings such as "1,234.50"; double.Parse with
                // default styles accepts thousands separators in the current culture, so those
                // values parse back.
                var importe = double.Parse(fila.Cells[columnaCantidad].Value.ToString()) * double.Parse(fila.Cells[columnaPrecio].Value.ToString());

                fila.Cells[columnaImporte].Value = importe.ToString("N");
                if (fila.Cells.Count >= 11 & aplicaTmpImporte)
                {
                    fila.Cells[10].Value = importe.ToString("N");
                }
                if (!string.IsNullOrEmpty(columnaPesoProducto) && columnaPesoProducto.Trim().Length > 0)
                {
                    fila.Cells[columnaPesoTotal].Value = (double.Parse(fila.Cells[columnaCantidad].Value.ToString()) *
                        double.Parse(fila.Cells[columnaPesoProducto].Value.ToString())).ToString("N2");
                }
            }
        }

        /// <summary>
        /// Sums the amount column over all rows and splits the total as if it already included a
        /// 1.16 factor. Discounts are summed only when columnaDescuento is given, and weights from
        /// the "colPesoTotal" column only when labelPeso is given. Text boxes passed as null are
        /// skipped.
        /// </summary>
        public static void calcularTotales(DataGridView gridProductos, int columnaImporte, TextBox txtIva, TextBox txtSubtotal, TextBox txtTotal, TextBox txtDescuento, int columnaDescuento = -1, Label labelPeso = null)
        {
            var iva = 0.0;
            var subtotal = 0.0;
            var total = 0.0;
            var descuento = 0.0;
            var pesoTotal = 0.0;
            foreach (DataGridViewRow fila in gridProductos.Rows)
            {
                total += double.Parse(fila.Cells[columnaImporte].Value.ToString());
                if (columnaDescuento != -1)
                {
                    descuento += double.Parse(fila.Cells[columnaDescuento].Value.ToString());
                }
                if (labelPeso != null)
                {
                    pesoTotal += double.Parse(fila.Cells["colPesoTotal"].Value.ToString()); 
                }
            }
            // Backs the factor out of the gross total: a total of 116 gives iva 116 - 116 / 1.16 =
            // 16, and subtotal is then 100.
            iva = total - (total / 1.16);
            subtotal = total - iva;

            if (txtIva != null) txtIva.Text = iva.ToString("N");
            if (txtSubtotal != null) txtSubtotal.Text = subtotal.ToString("N");
            if (txtTotal != null) txtTotal.Text = total.ToString("N");
            if (txtDescuento != null) txtDescuento.Text = descuento.ToString("N");
            if (labelPeso != null) labelPeso.Text = pesoTotal.ToString("N2") +"\nkg";
        }

        /// <summary>
        /// Same totals as calcularTotales, but only rows whose quantity is above zero are counted.
        /// If columnaCantidad stays at -1 no row qualifies, so every output is zero. Example: rows
        /// with quantities 2 and 0 and amounts 116 and 50 give total 116, iva 16 and subtotal 100.
        /// </summary>
        public static void calcularTotalesDivision(DataGridView gridProductos, int columnaImporte, TextBox txtIva, TextBox txtSubtotal, TextBox txtTotal, TextBox txtDescuento, int columnaDescuento = -1, int columnaCantidad = -1)
        {
            var iva = 0.0;
            var subtotal = 0.0;
            var total = 0.0;
            var descuento = 0.0;
            foreach (DataGridViewRow fila in gridProductos.Rows)
            {
                if ((columnaCantidad > -1 && double.Parse(fila.Cells[columnaCantidad].Value.ToString()) > 0))
                {
                    total += double.Parse(fila.Cells[columnaImporte].Value.ToString());
                    if (columnaDescuento != -1)
                    {
                        descuento += double.Parse(fila.Cells[columnaDescuento].Value.ToString());
                    }
                }
            }
            iva = total - (total / 1.16);
            subtotal = total - iva;

            if (txtIva != null) txtIva.Text = iva.ToString("N");
            if (txtSubtotal != null) txtSubtotal.Text = subtotal.ToString("N");
            if (txtTotal != null) txtTotal.Text = total.ToString("N");
            if (txtDescuento != null) txtDescuento.Text = descuento.ToString("N");
        }

        /// <summary>
        /// Takes each row's quantity times price instead of a stored amount column, then splits
        /// with the same 1.16 factor: rows 2 x 29 and 1 x 58 give total 116, subtotal 100 and iva
        /// 16.
        /// </summary>
        public static void calcularTotales(DataGridView gridProductos, int columnaCantidad, int columnaPrecio, TextBox txtIva, TextBox txtSubtotal, TextBox txtTotal)
        {
            var iva = 0.0;
            var subtotal = 0.0;
            var total = 0.0;
            foreach (DataGridViewRow fila in gridProductos.Rows)
            {
                total += double.Parse(fila.Cells[columnaCantidad].Value.ToString()) * double.Parse(fila.Cells[columnaPrecio].Value.ToString());
            }
            iva = total - (total / 1.16);
            subtotal = total - iva;

            if (txtIva != null) txtIva.Text = iva.ToString("N");
            if (txtSubtotal != null) txtSubtotal.Text = subtotal.ToString("N");
            if (txtTotal != null) txtTotal.Text = total.ToString("N");
        }

        /// <summary>
        /// Writes a sale's status text and background color to a label through
        /// Mensajes.mostrarOcultarMensaje. A status outside the five cases leaves empty text on
        /// Tan. pagadoFrenteEnvioCobro replaces the text with "PAGADO[&lt;sucursalPago&gt;]" and
        /// renames btnPagar when one is given. Example: GUARDADO and printed gives
        /// "GUARDADO/IMPRESO" on DarkSeaGreen, while pagadoFrenteEnvioCobro with sucursalPago "S1"
        /// and printed gives "PAGADO[S1]/IMPRESO" on SeaGreen.
        /// </summary>
        public static void pintarEstatus(EstatusVentas estatus, Label lblEstatus, bool impreso, bool pagadoFrenteEnvioCobro = false, string sucursalPago = "", Button btnPagar = null)
        {
            var cadenaEstatus = new StringBuilder();
            Color backColor = Color.Tan;
            switch (estatus)
            {
                case EstatusVentas.GUARDADO://sigue en amarillo
                    cadenaEstatus.Append("GUARDADO");
                    backColor = Color.Tan;
                    break;
                case EstatusVentas.CANCELADO://rojo
                    cadenaEstatus.Append("CANCELADO");
                    backColor = Color.IndianRed;
                    break;
                case EstatusVentas.COTIZACION://cafe
                    cadenaEstatus.Append("COTIZADO");
                    backColor = Color.DarkKhaki;
                    break;
                case EstatusVentas.PAGADO://verde
                    cadenaEstatus.Append("PAGADO");
                    backColor = Color.SeaGreen;
                    break;
                case EstatusVentas.PAGADO_PARCIAL://verde
                    cadenaEstatus.Append("PAGO PARCIAL");
                    backColor = Color.SeaGreen;
                    break;
            }

            if (pagadoFrenteEnvioCobro)
            {
                cadenaEstatus = new StringBuilder($"PAGADO[{sucursalPago}]");
                backColor = Color.SeaGreen;
                // Resetting the local status matters for the printed check below, which recolors
                // only GUARDADO.
                estatus = EstatusVentas.PAGADO;
                if (btnPagar != null)
                {
                    btnPagar.Text = "&Ver Pagos";
                }
            }

            if (impreso)
            {
                if (estatus == EstatusVentas.GUARDADO)//si solo esta guardado se pone verde limon
                {
                    backColor = Color.DarkSeaGreen;
                }
                cadenaEstatus.Append("/IMPRESO");
            }

            Mensajes.mostrarOcultarMensaje(true, lblEstatus, cadenaEstatus.ToString(), backColor);
        }

        /// <summary>
        /// Shows an order's status text and color; a status without a case leaves the label
        /// untouched because no call is made.
        /// </summary>
        public static void pintarEstatus(EstatusOrden estatus, Label lblEstatus)
        {
            switch (estatus)
            {
                case EstatusOrden.EMITIDA://amarillo
                    Mensajes.mostrarOcultarMensaje(true, lblEstatus, "EMITIDA", Color.Tan);
                    break;
                case EstatusOrden.SURTIDA_PARCIAL://verde limon
                    Mensajes.mostrarOcultarMensaje(true, lblEstatus, "SURTIDA PARCIALMENTE", Color.DarkSeaGreen);
                    break;
                case EstatusOrden.SURTIDA://rojo
                    Mensajes.mostrarOcultarMensaje(true, lblEstatus, "SURTIDA", Color.IndianRed);
                    break;
                case EstatusOrden.DESCONTINUADA://cafe
                    Mensajes.mostrarOcultarMensaje(true, lblEstatus, "DESCONTINUADA", Color.DarkKhaki);
                    break;
                case EstatusOrden.CANCELADA:
                    Mensajes.mostrarOcultarMensaje(true, lblEstatus, "CANCELADA", Color.IndianRed);
                    break;
            }
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, the same numbers as the DayOfWeek underlying
        /// values; -1 is reached only for a DayOfWeek value outside the defined members.
        /// </summary>
        public static int diaDeLaSemanaNumeroNomina(DateTime fechaBase)
        {
            switch (fechaBase.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    return -1;
            }
        }

    }
}
