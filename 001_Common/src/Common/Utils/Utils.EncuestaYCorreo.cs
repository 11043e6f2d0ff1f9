/*
 * Builds a styled survey-results workbook with charts, composes and sends HTML mail over SMTP, and
 * gathers small helpers for hashing, Base64, Windows admin and folder-permission checks, tree-view
 * and grid tweaks, date comparisons, DataTable column removal, random keys and time-based
 * identifiers. The export, mail and permission routines catch every exception themselves and
 * report it through Mensajes.alert instead of throwing. Sending mail calls cuerpoCorreo for the
 * body and IsMailValid for each recipient, and reads the logged-in branch from UsuarioLoginCache
 * for the subject, the body text and the copy address. GenerarNumeroUnico18Digitos and
 * ObtenerIdEntidad draw on static counters under locks, and the first hands its result to
 * ajustarId, which overwrites some digits with random ones and with the equipment number.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace Common.Utils
{
    public static partial class Utils
    {
        #region Exportar Datos


        /// <summary>
        /// Lays out a fixed header block in rows 1 to 8, writes the table from row 9 and adds
        /// charts beside the data, then saves to the path in nombre. Any exception is shown as an
        /// alert and nothing is saved; because an existing file is deleted first, a failure leaves
        /// no file at that path.
        /// </summary>
        private static void exportarEncuesta(DataTable dt, string nombre, string nombreHoja, Image logoSucursal, Image logoSello, TipoEncuesta tipoEncuesta)
        {
            int fila = 0;
            string valor = "";
            try
            {

                // numeroFilas is the last data row: the header goes in row 9, so 20 data rows
                // occupy rows 10 to 29 and numeroFilas is 29.
                int numeroColumnas = dt.Columns.Count, numeroFilas = dt.Rows.Count + 9;
                FileInfo fileInfo = new FileInfo(nombre);


                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                    // A fresh FileInfo is taken so that its cached state no longer reports the
                    // deleted file when SaveAs uses it.
                    fileInfo = new FileInfo(nombre);
                }


                using ExcelPackage excelPackage = new ExcelPackage();

                ExcelWorksheet hoja = excelPackage.Workbook.Worksheets.Add(nombreHoja);
                string titulo = "RESULTADOS DE LA EVALUACIÓN DE SERVICIO";

                // SetPosition takes zero-based row and column values, so both logos start in the
                // second sheet row; the seal is placed two columns left of the last data column.
                var pc = hoja.Drawings.AddPicture("logoEmpresa", logoSucursal);
                pc.SetPosition(1, 0, 0, 0);
                pc.SetSize(180, 60);

                pc = hoja.Drawings.AddPicture("logoSello", logoSello);
                pc.SetPosition(1, 0, (numeroColumnas - 2), 0);
                pc.SetSize(65, 65);

                // Rows 6 and 7 are shrunk to thin strips and filled in two colours, forming a band
                // that separates the header from the table.
                hoja.Row(6).Height = 7;
                hoja.Row(7).Height = 7;

                ExcelRange r = hoja.Cells[6, 1, 6, (numeroColumnas)];
                r.Style.Fill.PatternType = ExcelFillStyle.Solid;
                r.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));

                r = hoja.Cells[7, 1, 7, (numeroColumnas)];
                r.Style.Fill.PatternType = ExcelFillStyle.Solid;
                r.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(255, 102, 0));



                // The last data column holds three labelled lines in rows 2 to 4, with the current
                // date written when the export runs.
                r = hoja.Cells[2, numeroColumnas, 4, numeroColumnas];
                r.Style.Fill.PatternType = ExcelFillStyle.Solid;
                r.Style.Font.Color.SetColor(Color.White);
                r.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));
                r.Style.Font.Bold = true;
                hoja.Cells[2, numeroColumnas, 2, numeroColumnas].Value = "Fecha Act: " + DateTime.Now.ToString("dd/MM/yyyy");
                hoja.Cells[3, numeroColumnas, 3, numeroColumnas].Value = "Elabora: Lider SDC ";
                hoja.Cells[4, numeroColumnas, 4, numeroColumnas].Value = "Autoriza: Gerente ";

                // The title is merged across columns 2 to numeroColumnas - 2, leaving the outer
                // columns to the logos and labels; this expects at least four columns so the range
                // is valid.
                r = hoja.Cells[3, 2, 3, (numeroColumnas - 2)];
                r.Style.Fill.PatternType = ExcelFillStyle.Solid;
                r.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));
                r.Style.Font.Color.SetColor(Color.White);
                r.Merge = true;
                r.Style.Font.Bold = true;
                r.Value = titulo;
                r.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;



                using (ExcelRange rF = hoja.Cells[9, 1, 9, numeroColumnas])
                {
                    rF.Style.Font.Bold = true;
                    rF.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }
                r = hoja.Cells[9, 1, 9, numeroColumnas];
                r.Style.Fill.PatternType = ExcelFillStyle.Solid;
                r.Style.Font.Color.SetColor(Color.White);
                r.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 32, 96));
                r.Style.Font.Bold = true;

                // Row 9 is both the styled header row and the anchor for LoadFromDataTable, which
                // writes the column names there and the data below it.
                fila = 9;

                hoja.Cells[string.Format("A{0}", fila)].LoadFromDataTable(dt, true);
                // Freezing at fila + 1 keeps the header row and everything above it visible while
                // scrolling the data.
                hoja.View.FreezePanes(fila + 1, 1);

                using (var rt = hoja.Cells[fila, 1, fila, numeroColumnas])
                {
                    rt.Style.Font.Bold = true;
                    rt.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    rt.Style.WrapText = true;
                    rt.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                }

                // Autofit covers the header block and all data rows plus one, so widths reflect
                // the real cell contents before they are capped below.
                using (ExcelRange rAux = hoja.Cells[1, 1, numeroFilas + 1, numeroColumnas])
                {
                    rAux.AutoFitColumns();
                }

                // Range(2, End.Column - 1) yields columns 2 to End.Column; with 12 columns it
                // visits 2 to 12, capping each at width 15 and leaving column 1 for its own width.
                Enumerable.Range(2, hoja.Dimension.End.Column - 1).ToList().ForEach(col =>
                {
                    if (hoja.Column(col).Width > 15)
                    {
                        hoja.Column(col).Width = 15;
                    }
                });

                hoja.Column(1).Width = (32);

                // One text column is widened to 32, column 9 for delivery surveys and column 10
                // for the other types; the charts are added after these widths are set.
                if (tipoEncuesta == TipoEncuesta.ENTREGA)
                {
                    hoja.Column(9).Width = (32);
                }
                else
                {
                    hoja.Column(10).Width = (32);
                }

                // Each survey type adds its own charts; the calls pass row values stepping by 16
                // (10, 26, 42 when fila is 9) and column values stepping by 5 from numeroColumnas,
                // so charts sit in rows of up to three to the right of the table.
                if (tipoEncuesta == TipoEncuesta.ENTREGA)
                {
                    generarGrafica(hoja , dt, "Su pedido llego a tiempo",fila + 1, numeroColumnas,"Su pedido llego a tiempo", tipoEncuesta, "imagenNegocio", true,false,false);
                    generarGrafica(hoja, dt, "Los productos son los correctos", fila + 1, numeroColumnas + 5, "Los productos son los correctos", tipoEncuesta, "productosCorrectos" , true, false, false);
                    generarGrafica(hoja, dt, "Las cantidades son las correctas", fila + 1, numeroColumnas + 10, "Las cantidades son las correctas", tipoEncuesta, "cantidadesCorrectas", true, false, false);
                    generarGrafica(hoja, dt, "Descarga con danos", (fila + 1) + 16, numeroColumnas, "Descarga con danos", tipoEncuesta, "descargaDanos", true, false, false);
                    generarGrafica(hoja, dt, "Calificacion general", (fila + 1) + 16, numeroColumnas + 5, "Calificacion general", tipoEncuesta, "calificacionGeneral", true, false, true);
                }

                // A survey type matching none of the three branches gets no charts, but the sheet
                // is still saved.
                if (tipoEncuesta == TipoEncuesta.POST_VENTA)
                {
                    generarGrafica(hoja, dt, "Calidad del producto recibido", fila + 1, numeroColumnas, "Calidad del Producto", tipoEncuesta, "calidadProducto", false, false, false);
                    generarGrafica(hoja, dt, "Rapidez del servicio", fila + 1, numeroColumnas + 5, "Rapidez del servicio", tipoEncuesta, "rapidezServicio", false, false, false);
                    generarGrafica(hoja, dt, "Precios y relacion calidad_precio", fila + 1, numeroColumnas + 10, "Precio y relacion calidad-precio", tipoEncuesta, "relacionCalidadPrecio", false, false, false);
                    generarGrafica(hoja, dt, "Disponibilidad de productos", (fila + 1) + 16, numeroColumnas, "Disponibilidad de productos", tipoEncuesta, "disponiblidadProducto", false, false, false);
                    generarGrafica(hoja, dt, "Amabilidad en la atencion (chofer / vendedor) y servicios adicionales", (fila + 1) + 16, numeroColumnas +5 , "Amabilidad en la Atención" ,tipoEncuesta, "amabilidadAtencion", false , false, false);
                    generarGrafica(hoja, dt, "Nos recomendarias", (fila + 1) + 16, numeroColumnas + 10, "Nos recomendarias", tipoEncuesta, "nosRecomendarias", true, false, false);
                }

                if (tipoEncuesta == TipoEncuesta.MOSTRADOR)
                {
                    generarGrafica(hoja, dt, "Imagen del negocio", fila + 1, numeroColumnas, "Imagen del negocio", tipoEncuesta, "imagenNegocio", false, false, false);
                    generarGrafica(hoja, dt, "Precios", fila + 1, numeroColumnas + 5, "Precios", tipoEncuesta, "precios", false, false, false);
                    generarGrafica(hoja, dt, "Amabilidad en la atencion", fila + 1, numeroColumnas + 10, "Amabilidad en la atención", tipoEncuesta, "amabilidadAtencion", false, false, false);
                    generarGrafica(hoja, dt, "Rapidez en la atencion", (fila + 1) + 16, numeroColumnas, "Rapidez en la atencion", tipoEncuesta, "rapidez", false, false, false);
                    generarGrafica(hoja, dt, "Variedad de productos / Servicios adicionales", (fila + 1) + 16, numeroColumnas + 5, "Variedad de productos / Servicios adicionales", tipoEncuesta, "variedad", false, false, false);
                    generarGrafica(hoja, dt, "Encontro todos los productos que buscaba", (fila + 1) + 16, numeroColumnas + 10, "Encontro todos los productos que buscaba", tipoEncuesta, "encontroTodo", true, false, false);
                    generarGrafica(hoja, dt, "Como conocio el Punto de Venta", (fila + 1) + 32, numeroColumnas, "Como conocio el Punto de Venta", tipoEncuesta , "comoConocia", true, true, false);
                }

                excelPackage.SaveAs(fileInfo);
            }
            catch (Exception ex)
            {
                Mensajes.alert(ex.Message, "Exportar Información");
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only input returns false before parsing; otherwise the address
        /// is valid when MailAddress can parse it, and only FormatException is turned into false.
        /// </summary>
        public static bool IsMailValid(string emailaddress)
        {
            if (emailaddress == null || (emailaddress != null && emailaddress.Trim().Length == 0))
            {
                return false;
            }
            try
            {
                MailAddress m = new MailAddress(emailaddress);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a complete HTML page for each listed ElementoMail value, with the greeting and
        /// wording chosen by the switch; each case closes its own div, body and html tags.
        /// tituloCorreo, nombreReceptor and cadenaAux are inserted into the markup as given.
        /// </summary>
        private static string cuerpoCorreo(ElementoMail elementoMail, string tituloCorreo , string nombreReceptor , string cadenaAux)
        {
            StringBuilder body = new StringBuilder("");
            body.Append("<html>");
            body.Append("<body style='justify-content: center; align-items: center; background-color: cadetblue; margin: 50px;'>");
            body.Append("<div style='text-align: center; background-color: cadetblue;'>");

            switch (elementoMail)
            {
                case ElementoMail.CFDI:
                    body.Append("<h1>Estimado(a) " + nombreReceptor + "</h1>");
                    body.Append("<h2>Se le comparten los "+ tituloCorreo + "</h2>");
                    body.Append("<br>");
                    body.Append("<p style='color: white; font-size: 30px;'> ");
                    body.Append("******************************************************<br>");
                    body.Append("******** <b>Correo automático, favor de no responder</b> ********<br>");
                    body.Append("******************************************************");
                    body.Append("</p>");
                    body.Append("</div>");
                    body.Append("</body>");
                    body.Append("</html>");
                    break;
                case ElementoMail.ORDEN_COMPRA:
                    body.Append("<h1>Estimado proveedor " + nombreReceptor + "</h1>");
                    body.Append("<h2>Se solicita su apoyo con la " + tituloCorreo + " para su atención.</h2>");
                    body.Append("</div>");
                    body.Append("</body>");
                    body.Append("</html>");
                    break;
                case ElementoMail.ORDEN_TRASPASO:
                    body.Append("<h1>Estimada sucursal de " + nombreReceptor + "</h1>");
                    // The transfer and product texts read the current branch description from
                    // UsuarioLoginCache, so sucursalActual must be set for these cases. Removing
                    // the literal prefix from the title leaves only the transfer reference in the
                    // sentence.
                    body.Append("<h2>La sucursal " + UsuarioLoginCache.sucursalActual.descripcion.ToUpper() + " solicita de su apoyo con la orden de Traspaso " + tituloCorreo.Replace("Cuchilla Solicita ", "") + " para su atención.</h2>");
                    body.Append("</div>");
                    body.Append("</body>");
                    body.Append("</html>");
                    break;
                case ElementoMail.PRODUCTO:
                    body.Append("<h1>Alerta de Nuevo Producto</h1>");
                    body.Append("<h2>La sucursal "+ UsuarioLoginCache.sucursalActual.descripcion.ToUpper() + " ha dado de alta un nuevo producto.<br><br>");
                    // A null cadenaAux adds nothing, so the product alert then carries only the
                    // fixed text.
                    body.Append(cadenaAux ?? "");
                    body.Append("</h2>");
                    body.Append("</div>");
                    body.Append("</body>");
                    body.Append("</html>");
                    break;
                case ElementoMail.REPORTE_BEREL:
                    // The report body is cadenaAux alone, followed by the automatic-mail notice
                    // used by the CFDI case.
                    body.Append("<h2>" + cadenaAux + "</h2>");
                    body.Append("<br>");
                    body.Append("<p style='color: white; font-size: 30px;'> ");
                    body.Append("******************************************************<br>");
                    body.Append("******** <b>Correo automático, favor de no responder</b> ********<br>");
                    body.Append("******************************************************");
                    body.Append("</p>");
                    body.Append("</div>");
                    body.Append("</body>");
                    body.Append("</html>");
                    break;
            }            

            return body.ToString();

        }

        /// <summary>
        /// Sends one HTML message to the recipients in destinatariosCorreo, separated by ';' or
        /// '*#*', with optional attachments, a branch copy address and SMTP settings from
        /// configuracionCorreo. mostrarMsg controls the success and error alerts, enviarCopia
        /// allows the branch copy, and esFactura changes how invalid addresses and the copy are
        /// handled.
        /// </summary>
        public static void enviarCorreo(string tituloCorreo, ElementoMail elementoMail, string destinatariosCorreo, List<string> archivosAdjuntos , ConfiguracionCorreo configuracionCorreo , bool mostrarMsg = true , bool enviarCopia = true , bool esFactura = false , string nombreReceptor = "" , string cadenaAux = "")
        {

            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                using MailMessage mail = new MailMessage();
                // bajo Mono, Dispose del correo no cierra sus adjuntos
                using AttachmentCollection adjuntos = mail.Attachments;

                // The subject gets the branch abbreviation in brackets when a branch is logged in;
                // the report type then replaces it with the bare title, and with no branch the
                // subject stays empty for other types.
                if(UsuarioLoginCache.sucursalActual != null)
                {
                    mail.Subject = tituloCorreo + " - [" + UsuarioLoginCache.sucursalActual.abreviatura + "]";
                }

                if (elementoMail == ElementoMail.REPORTE_BEREL) {
                    mail.Subject = tituloCorreo;
                }

                mail.Body = cuerpoCorreo(elementoMail, tituloCorreo, nombreReceptor , cadenaAux);
                mail.IsBodyHtml = true;
                
                mail.From = new MailAddress(configuracionCorreo.from);
                // Both separators are normalised to ';' before splitting, so "first*#*second" and
                // "first;second" give the same recipients; empty pieces from doubled or trailing
                // separators are skipped below.
                destinatariosCorreo = destinatariosCorreo.Replace("*#*", ";");
                string[] destinatarios = destinatariosCorreo.Split(';');

                foreach (var destinatario in destinatarios)
                {

                    if (destinatario.Trim().Length > 0)
                    {
                        // An invalid address stops the whole send unless esFactura is true, in
                        // which case that address is just left out and sending continues with the
                        // rest.
                        if (IsMailValid(destinatario))
                        {
                            mail.To.Add(new MailAddress(destinatario.Trim()));
                        }
                        else
                        {
                            if (esFactura == false) {
                                if (mostrarMsg)
                                {
                                    Mensajes.alert("El correo especificado [" + destinatario + "] no es válido.\nFavor de validar.", "Validación de correo");
                                }
                                return;
                            }                            
                        }
                    }
                    
                }

                // This alert is shown even when mostrarMsg is false, since nothing can be sent
                // without a recipient.
                if (mail.To.Count() == 0)
                {
                    Mensajes.alert("No existen correos de destino.\nFavor de validar.", "Validación de correo");
                    return;
                }


                if (enviarCopia && UsuarioLoginCache.sucursalActual != null)
                {

                    MailAddress destino = null;

                    // A copy address is chosen by branch id only for non-invoice mail; two of the
                    // ids share the same address, and ids not listed get no copy.
                    if (UsuarioLoginCache.sucursalActual.idSucursal == 100010L)
                    {
                        if (esFactura == false)
                        {
                            destino = new MailAddress("compras.sucursal.a@correo.example");
                        }
                    }
                    else if (UsuarioLoginCache.sucursalActual.idSucursal == 100020L) {
                        if (esFactura == false)
                        {
                            destino = new MailAddress("compras.sucursal.b@correo.example");
                        }
                    }
                    else if (UsuarioLoginCache.sucursalActual.idSucursal == 100030L)
                    {
                        if (esFactura == false)
                        {
                            destino = new MailAddress("compras.sucursal.c@correo.example");
                        }
                    }
                    else if (UsuarioLoginCache.sucursalActual.idSucursal == 100040L) {
                        if (esFactura == false)
                        {
                            destino = new MailAddress("compras.almacen@correo.example");
                        }
                    }
                    else if (UsuarioLoginCache.sucursalActual.idSucursal == 100050L) {
                        if (esFactura == false)
                        {
                            destino = new MailAddress("compras.sucursal.c@correo.example");
                        }
                    }

                    // This branch always ends with no copy, whatever the branch table above chose.
                    if (UsuarioLoginCache.sucursalActual.idSucursal == 100020L)
                    {
                        destino = null;
                    }

                    if (destino != null)
                    {
                        mail.CC.Add(destino);
                    }
                }                

                // Report mail is also blind-copied to two fixed addresses, whatever the other
                // flags say.
                if(elementoMail == ElementoMail.REPORTE_BEREL) {
                    mail.Bcc.Add(new MailAddress("reportes.uno@correo.example"));
                    mail.Bcc.Add(new MailAddress("reportes.dos@correo.example"));
                }

                if (archivosAdjuntos != null)
                {
                    foreach (string filePath in archivosAdjuntos)
                    {
                        // Each path is opened as an attachment here, so a missing or locked file
                        // throws and the catch below reports it and nothing is sent.
                        Attachment attachment = new System.Net.Mail.Attachment(filePath);
                        mail.Attachments.Add(attachment);
                    }
                }                

                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.EnableSsl = true;
                    smtp.Host = configuracionCorreo.host;
                    smtp.Port = configuracionCorreo.port;
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtp.Credentials = new NetworkCredential(configuracionCorreo.username, configuracionCorreo.password);
                    smtp.Send(mail);
                }

                if (mostrarMsg)
                {
                    // Prefixing ';' and turning every ';' into a newline lists each recipient on
                    // its own line: "first;second" becomes "\nfirst\nsecond".
                    Mensajes.alert("Archivo(s) enviado(s) correctamente a " + (";" + destinatariosCorreo).Replace(";", "\n"), "Envío de Documentos");
                }                
            }
            catch (Exception ex)
            {
                if (mostrarMsg)
                {
                    Mensajes.alert("Ocurrio un error al enviar el correo " + ex.Message, "Envío de Documentos");
                }                
            }

            // The cursor goes back to default after sending or after a caught error.
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Reads the whole file into memory and returns its bytes as a standard Base64 string, so
        /// the result is about four thirds the file size.
        /// </summary>
        public static string archivoABase64(string filePath)
        {

            byte[] imageArray = System.IO.File.ReadAllBytes(filePath);
            return Base64_Encode(imageArray);
        }

        private static string Base64_Encode(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of cadena and writes each byte as two lowercase hex digits,
        /// giving a 64-character string.
        /// </summary>
        public static string GetSha256(string cadena)
        {
            var sha = new SHA256Managed();
            StringBuilder hash = new StringBuilder();
            byte[] hashValue = sha.ComputeHash(Encoding.UTF8.GetBytes(cadena));

            foreach (byte x in hashValue)
            {
                hash.Append(x.ToString("x2"));
            }
            return hash.ToString();
        }

        /// <summary>
        /// Reports whether the current Windows token has the Administrators role; under UAC a
        /// process started without elevation gets false even for an administrator account.
        /// </summary>
        public static bool IsRunAsAdministrator()
        {
            var wi = WindowsIdentity.GetCurrent();

            var wp = new WindowsPrincipal(wi);
            return wp.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Adds an allow rule giving the current user Modify rights on the folder; ObjectInherit
        /// with ContainerInherit carries it to files and subfolders, and NoPropagateInherit stops
        /// it at the direct children. Failures are shown as an alert rather than thrown.
        /// </summary>
        public static void GrantAccess(string fullPath)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(fullPath);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                dSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.Modify, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
                dInfo.SetAccessControl(dSecurity);
            }
            catch (Exception ex)
            {
                Mensajes.alert("Ocurrió un error al asignar los permisos del archivo " + Path.GetFileName(fullPath) + "\n" + ex.Message , "Permisos en Archivos");
            }
        }

        /// <summary>
        /// Clears the state image of one tree node, which is where a TreeView draws its checkbox,
        /// so only that node loses its box.
        /// </summary>
        public static void HideCheckBox(TreeNode node)
        {
            const uint TVM_SETITEM = 0x113F;
            TVITEM tvi;
            tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            // TVIF_STATE
            tvi.stateMask = TVIS_STATEIMAGEMASK; ;
            tvi.state = 0;
            // TVM_SETITEM takes a pointer to the struct, so it is copied into unmanaged memory for
            // the call; SendMessage waits for the control to handle it, so the buffer can be freed
            // right after.
            IntPtr lparam = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            Marshal.StructureToPtr(tvi, lparam, false);
            SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, lparam);
            Marshal.FreeHGlobal(lparam);
        }

        /// <summary>
        /// Moves the grid selection one row forward (esDerecha) or back and returns the first cell
        /// of the new row parsed as long, showing or hiding the adelante and atras controls to
        /// match. It returns 0 with nothing changed when no row is selected or the step would go
        /// before the first row, and also on a single-row grid.
        /// </summary>
        public static long seleccionarRegistroGrid(DataGridView grid, Boolean esDerecha, Control adelante, Control atras)
        {

            long valor = 0;

            if (grid.SelectedRows.Count > 0)
            {

                // Example: with 5 rows and row 2 selected, moving forward gives index 3; atras
                // stays visible because 3 >= 1 and adelante stays visible because 3 is not the
                // last index 4.
                int index = grid.SelectedRows[0].Index + (esDerecha ? 1 : -1);

                //Si la tabla solo tiene el primer registro y damos siguietne registro nos lleva a 0 evitar esto
                if (grid.Rows.Count == 1 && index == 1) {
                    index = -1;
                }

                if (index != -1)
                {
                    atras.Visible = (index >= 1);
                    adelante.Visible = ((index != grid.Rows.Count - 1) && !(index == grid.Rows.Count));

                    // Stepping forward from the last row gives index == Rows.Count: adelante has
                    // just been hidden and 0 is returned without touching the selection.
                    if (index == grid.Rows.Count)
                    {
                        return valor;
                    }

                    if ((index == 0) || (index < grid.Rows.Count))
                    {
                        grid.Rows[index].Selected = false;
                    }

                    if (esDerecha)
                    {
                        if (index < grid.Rows.Count)
                        {
                            grid.Rows[index].Selected = true;
                        }
                    }
                    else
                    {
                        if (index >= 0)
                        {
                            grid.Rows[index].Selected = true;
                        }
                    }

                    if (grid.SelectedRows.Count > 0)
                    {
                        // If the new row is below the last row fully on screen, the grid scrolls
                        // so the selected row becomes the first one shown.
                        int indexLastVisible = ((grid.FirstDisplayedScrollingRowIndex + grid.DisplayedRowCount(true)) - 1);

                        if (index > indexLastVisible)
                        {
                            //Cambiar la posición de los primeros visibles en el grid
                            grid.FirstDisplayedScrollingRowIndex = grid.SelectedRows[0].Index;
                        }
                    }

                    // The current cell is set to column 1 of the selected row and the id is read
                    // from column 0, so the grid needs at least two columns and a numeric value in
                    // the first.
                    grid.CurrentCell = grid.SelectedRows[0].Cells[1];
                    valor = long.Parse(grid.SelectedRows[0].Cells[0].Value.ToString());

                }
            }

            return valor;

        }

        public static void validationParameters(params string[] parametros)
        {
            string cadena = "";
            foreach (string item in parametros)
            {
                cadena = cadena + " " + item;
            }
        }

        /// <summary>
        /// Compares calendar days only, by turning each date into a yyyyMMdd number; both bounds
        /// are excluded, so a date on the same day as fechaInicio or fechaFin returns false
        /// whatever its time.
        /// </summary>
        public static bool isBetweenDate(DateTime fechaValidar, DateTime fechaInicio, DateTime fechaFin)
        {
            return (int.Parse(fechaValidar.ToString("yyyyMMdd")) > int.Parse(fechaInicio.ToString("yyyyMMdd")) && int.Parse(fechaValidar.ToString("yyyyMMdd")) < int.Parse(fechaFin.ToString("yyyyMMdd")));
        }

        /// <summary>
        /// Same day-number comparison with both bounds included: any time on the start or end day
        /// returns true.
        /// </summary>
        public static bool isBetweenDateEqual(DateTime fechaValidar, DateTime fechaInicio, DateTime fechaFin)
        {
            return (int.Parse(fechaValidar.ToString("yyyyMMdd")) >= int.Parse(fechaInicio.ToString("yyyyMMdd")) && !(int.Parse(fechaValidar.ToString("yyyyMMdd")) > int.Parse(fechaFin.ToString("yyyyMMdd"))));
        }

        /// <summary>
        /// Both dates are cut to their day by a short-date string round trip, so the result counts
        /// calendar days: a late-evening start and a next-morning end give 1.
        /// </summary>
        public static int numeroDiasEntreFechas(DateTime fechaInicio, DateTime fechaFin)
        {
            return (int) Math.Round(((Convert.ToDateTime(fechaFin.ToShortDateString()) - Convert.ToDateTime(fechaInicio.ToShortDateString())).TotalDays), 0);
        }

        /// <summary>
        /// A column that does not exist is ignored instead of raising an error.
        /// </summary>
        public static void eliminarColumnaDatatable(DataTable tabla, string nombreColumna)
        {
            if (tabla.Columns.Contains(nombreColumna))
            {
                tabla.Columns.Remove(nombreColumna);
            }
        }

        /// <summary>
        /// Blank names and names not in the table are skipped, so the call can be given a mixed
        /// list.
        /// </summary>
        public static void eliminarColumnaDatatable(DataTable tabla, params string[] columnas)
        {
            foreach (string columna in columnas)
            {
                if (columna.Trim().Length > 0)
                {
                    if (tabla.Columns.Contains(columna))
                    {
                        tabla.Columns.Remove(columna);
                    }
                }

            }
        }

        /// <summary>
        /// true enables every control given and false disables them all.
        /// </summary>
        public static void bloquearDesbloqueaControles(bool habilitaDeshabilita, params Control[] controles)
        {
            foreach (var item in controles)
            {
                item.Enabled = habilitaDeshabilita;
            }
        }

        /// <summary>
        /// The checkbox Tag must hold the column name; the column's visibility follows the checked
        /// state, and a null checkbox or an unknown name does nothing.
        /// </summary>
        public static void mostrarOcultarColumna(CheckBox control, DataGridView dataGridView)
        {
            if (control != null)
            {
                if (dataGridView.Columns.Contains(control.Tag.ToString()))
                {
                    dataGridView.Columns[control.Tag.ToString()].Visible = control.Checked;
                }
            }
        }

        /// <summary>
        /// Builds a string of numeroCaracteres characters drawn one by one from chars with
        /// System.Random; seeding from a new Guid hash keeps calls made in quick succession from
        /// repeating the same sequence.
        /// </summary>
        public static string generarClavePrincipal(int numeroCaracteres)
        {

            Random random = new Random(Guid.NewGuid().GetHashCode());

            const string chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            string cadenaFinal = new string(Enumerable.Repeat(chars, numeroCaracteres)
              .Select(s => s[random.Next(s.Length)]).ToArray());

            return cadenaFinal;
        }

        /// <summary>
        /// Accepts only absolute URIs whose scheme is http or https; relative paths and other
        /// schemes return false.
        /// </summary>
        public static bool validarUrl(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri urlObtenida) && (urlObtenida.Scheme == Uri.UriSchemeHttp || urlObtenida.Scheme == Uri.UriSchemeHttps))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// At one second or more, shows the minutes and seconds parts: 125 seconds gives "2 Minutos
        /// y 5 Segundos " and exactly 60 gives "1 Minutos ". Under one second it shows the fraction
        /// rounded to two places, such as "0.46 Segundos ".
        /// </summary>
        public static string calcularTiempo(DateTime startTime, DateTime endTime)
        {
            StringBuilder aux = new StringBuilder();

            TimeSpan elapsedTime = endTime - startTime;

            if (elapsedTime.TotalSeconds >= 1)
            {
                int numeroSegundos = elapsedTime.Seconds;
                int numeroMinutos = elapsedTime.Minutes;

                if (numeroMinutos > 0)
                {
                    aux.Append(string.Format("{0} Minutos ", numeroMinutos));

                    if (numeroSegundos > 0)
                    {
                        aux.Append("y ");
                    }
                }

                if (numeroSegundos > 0)
                {
                    aux.Append(string.Format("{0} Segundos ", numeroSegundos));
                }
            }
            else
            {
                aux.Append(string.Format("{0} Segundos ", (Math.Round(elapsedTime.TotalSeconds, 2))));
            }

            return aux.ToString();
        }

        /// <summary>
        /// Returns two digit characters: two random keys from abecedario are joined and hashed with
        /// SHA-256, the digits of the hex hash are kept, and two of them are picked at random.
        /// </summary>
        public static string identificadorId()
        {
            Random random = new Random(Guid.NewGuid().GetHashCode());
            Dictionary<string, int> abecedario = new Dictionary<string, int>() { {"A",1},{"B",2},{"C",3},{"D",4},{"E",5},{"F",6},{"G",7},{"H",8},{"I",9},{"J",0},
                                                                                  {"K",1},{"L",2},{"M",3},{"N",4},{"Ñ",5},{"O",6},{"P",7},{"Q",8},{"R",9},{"S",0},
                                                                                  {"T",1},{"U",2},{"V",3},{"W",4},{"X",5},{"Y",6},{"Z",7}, {"1",8},{"2",9},{"3",0},
                                                                                  {"4",1},{"5",2},{"6",3},{"7",4},{"8",5},{"9",6},{"0",7}};
            List<string> claves = new List<string>(abecedario.Keys);
            StringBuilder cadena = new StringBuilder("");
            cadena.Append(claves[random.Next(claves.Count)]);
            cadena.Append(claves[random.Next(claves.Count)]);

            string valor = GetSha256(cadena.ToString());
            List<char> nums = FiltrarNumeros(valor).ToList();

            cadena = new StringBuilder("");
            cadena.Append(nums[random.Next(nums.Count)]);
            cadena.Append(nums[random.Next(nums.Count)]);
            return cadena.ToString();

        }

        /// <summary>
        /// Keeps only the characters char.IsDigit accepts; on the hex hash used here that leaves
        /// the 0 to 9 digits in their original order.
        /// </summary>
        private static string FiltrarNumeros(string input)
        {
            StringBuilder numeros = new StringBuilder();

            foreach (char c in input)
            {
                if (char.IsDigit(c))
                {
                    numeros.Append(c);
                }
            }

            return numeros.ToString();
        }

        /// <summary>
        /// Returns codigoModelo, then the time as yyMMddHHmmss, then four digits from the shared
        /// _contadorGlobal: a code "AB" gives "AB", 12 time digits and, for example, "0042". The
        /// counter is never reset, only wrapped at 10000 by the modulo, so ids from the same second
        /// differ while fewer than 10000 are made in it.
        /// </summary>
        public static string ObtenerIdEntidad(string codigoModelo)
        {
            DateTime ahora = DateTime.Now;

            long contador;

            lock (_lockObject)
            {
                contador = System.Threading.Interlocked.Increment(ref _contadorGlobal) % 10000;
            }

            string identificado = string.Format("{0}{1:yyMMddHHmmss}",codigoModelo, ahora);
            return identificado + contador.ToString("D4");
        }

        /// <summary>
        /// Builds 18 digits, 14 from yyMMddHHmmssff and four from a counter that restarts whenever
        /// that hundredth-of-a-second text changes, then passes them through ajustarId; the lock
        /// keeps the time check and counter update together across threads.
        /// </summary>
        public static string GenerarNumeroUnico18Digitos()
        {
            lock (_lock)
            {
                string ahora = DateTime.Now.ToString("yyMMddHHmmssff");

                if (_fechaBase != ahora)
                {
                    _fechaBase = ahora;
                    _contadorGlobal2 = 0;
                }

                _contadorGlobal2 = (_contadorGlobal2 + 1) % 10000;

                string id = _fechaBase + _contadorGlobal2.ToString("D4");

                return ajustarId(id);
            }

        }

        /// <summary>
        /// Overwrites characters 2 and 3 with the first two characters of ObtenerNumeroEquipo and
        /// four distinct positions between 10 and 16 with random digits. On an id from
        /// GenerarNumeroUnico18Digitos that replaces the month digits, and the randomised positions
        /// fall among the seconds, hundredths and first three counter digits, while the last
        /// counter digit is kept.
        /// </summary>
        public static string ajustarId(string id)
        {
            List<int> enterosAux = new List<int>();

            List<char> letras = id.ToCharArray().ToList();
            List<char> aux = ObtenerNumeroEquipo().ToCharArray().ToList();
            // The shared random instance is used only inside _randomLock, so concurrent callers
            // never draw from it at the same time.
            lock (_randomLock)
            {

                // random.Next(1, 8) yields 1 to 7, so the loop gathers four different offsets out
                // of seven and always ends; the id needs at least 17 characters for letras[9 + 7].
                while (enterosAux.Count < 4)
                {
                    int valorAux = random.Next(1, 8);

                    if (enterosAux.Contains(valorAux) == false)
                    {
                        enterosAux.Add(valorAux);
                    }
                }

                foreach (int index in enterosAux)
                {
                    letras[9 + index] = (char)(random.Next(0, 10) + '0');
                }

                letras[2] = aux[0];
                letras[3] = aux[1];

            }

            id = string.Join("", letras);
            return id;

        }


        #endregion
    }
}
