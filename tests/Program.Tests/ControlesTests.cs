/*
 * Exercises the WinForms card control, the Delegados-style helpers and the Utils grid and status
 * helpers the way the forms use them. Each control is first placed on a shown form by mostrar,
 * which creates its window. Delegate calls then run on a background thread through enSegundoPlano
 * while the test thread pumps messages, so each modificarControles call has to marshal its change
 * back to the controls. After that the test thread reads the controls back. The Utils grid,
 * navigation and status helpers are called directly on the test thread, some without any form.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Controles;
using Common.Delegados;
using Common.Utils;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Ayudas de WinForms bajo Xvfb; los delegados se llaman desde una llamada asíncrona, como en los formularios.
    /// </summary>
    public class ControlesTests
    {
        /// <summary>
        /// Builds and shows a throwaway form hosting the given controls. Callers wrap it in using,
        /// and disposing the form also disposes the controls it hosts.
        /// </summary>
        private static Form mostrar(params Control[] controles)
        {
            Form formulario = new Form();
            formulario.Controls.AddRange(controles);
            formulario.Show();
            // bajo Mono, InvokeRequired de un control oculto sin ventana no mira a su formulario como en .NET: se crea su ventana
            foreach (Control control in controles)
            {
                // Reading Handle forces the native window to be created; the resulting string is
                // discarded.
                control.Handle.ToString();
            }
            return formulario;
        }

        // BeginInvoke, atendiendo los Invoke de los controles mientras termina
        private static void enSegundoPlano(Action llamada)
        {
            // The action runs asynchronously on another thread, so any control change it makes
            // must go through the control's Invoke.
            IAsyncResult asincrona = llamada.BeginInvoke(null, null);
            while (!asincrona.IsCompleted)
            {
                // Pumping messages here lets the background thread's Invoke calls, which wait on
                // the UI thread, run to completion. Blocking on the result without pumping would
                // never let them finish.
                Application.DoEvents();
            }
            // EndInvoke rethrows, on the test thread, any exception the action raised, so a
            // failing delegate call fails the test.
            llamada.EndInvoke(asincrona);
        }

        [Fact]
        public void cardControlSimpleMuestraDatosYAvisaSusBotones()
        {
            // A null driver is shown as "N/A", and the timestamp is shown as day/month/year with a
            // 24-hour time.
            CardControlSimple tarjeta = new CardControlSimple("R-00025", "ACTIVO", null, new DateTime(2026, 12, 10, 9, 5, 0));
            using (Form formulario = mostrar(tarjeta))
            {
                List<string> avisos = new List<string>();
                tarjeta.VerClick += (s, e) => avisos.Add("ver " + ((CardControlSimple)s).Consecutivo);
                tarjeta.CerrarClick += (s, e) => avisos.Add("cerrar");

                // The consecutive is the text of the first control nested inside the card's first
                // child.
                Assert.Equal("R-00025", tarjeta.Controls[0].Controls[0].Text);
                List<Label> etiquetas = tarjeta.Controls.OfType<Label>().ToList();
                // The direct Label children come in caption/value pairs, in this order.
                Assert.Equal(new[] { "CHOFER:", "N/A", "ESTATUS:", "ACTIVO", "FECHA:", "10/12/2026 09:05" }, etiquetas.Select(l => l.Text));
                // Index 3 is the status value label, and "ACTIVO" is painted green.
                Assert.Equal(Color.Green, etiquetas[3].ForeColor);
                // The action buttons sit in the card's last direct Panel child.
                List<Button> botones = tarjeta.Controls.OfType<Panel>().Last().Controls.OfType<Button>().ToList();
                Assert.Equal(new[] { "Ver", "Flujo" }, botones.Select(b => b.Text));

                // "Ver" raises VerClick with the card as sender, so the handler can read
                // Consecutivo from it. The "Flujo" button raises CerrarClick.
                botones[0].PerformClick();
                botones[1].PerformClick();
                Assert.Equal(new[] { "ver R-00025", "cerrar" }, avisos);
            }
        }

        [Fact]
        public void delegadosActualizanTextoVisibilidadYActivacion()
        {
            Label etiqueta = new Label();
            Button boton = new Button();
            using (Form formulario = mostrar(etiqueta, boton))
            {
                Delegados delegados = new Delegados();
                // All three calls pass false as the last argument. Afterwards the label must hold
                // the new text and be hidden, and the button must be disabled.
                enSegundoPlano(() =>
                {
                    delegados.modificarControles(OpcionesModificarControles.ASIGNAR_TEXTO, etiqueta, "Versión 2.0 disponible", false);
                    delegados.modificarControles(OpcionesModificarControles.MOSTRAR_OCULTAR, etiqueta, null, false);
                    delegados.modificarControles(OpcionesModificarControles.ACTIVAR_DESACTIVAR, boton, null, false);
                });

                Assert.Equal("Versión 2.0 disponible", etiqueta.Text);
                Assert.False(etiqueta.Visible);
                Assert.False(boton.Enabled);
            }
        }

        [Fact]
        public void dActualizacionesLlenaListaExtensionesYAvisos()
        {
            ListView lista = new ListView { View = View.Details };
            lista.Columns.Add("Pedido");
            FlowLayoutPanel extensiones = new FlowLayoutPanel();
            Button extension = new Button { Text = "Ext 101" };
            Label aviso = new Label();
            PictureBox cargando = new PictureBox { Visible = false };
            using (Form formulario = mostrar(lista, extensiones, aviso, cargando))
            using (Form dialogo = new Form())
            {
                // Records which thread ran the dialog's Shown handler. The handler closes the
                // dialog at once, so the background call does not stay waiting on it.
                int hiloDialogo = 0;
                dialogo.Shown += (s, e) => { hiloDialogo = Thread.CurrentThread.ManagedThreadId; dialogo.Close(); };
                DActualizaciones delegado = new DActualizaciones();
                enSegundoPlano(() =>
                {
                    // Option 1 on the picture box must leave it visible, even though it starts
                    // hidden.
                    delegado.modificarControles(1, cargando, formulario, formulario);
                    // un formulario recién creado, aún sin ventana, se muestra en el hilo de la pantalla
                    delegado.modificarControles(3, cargando, dialogo, formulario);
                    // Option 1 on a ListView adds the given items. Option 2 runs afterwards, and
                    // both items must still be there at the end.
                    delegado.modificarControles(1, lista, new[] { new ListViewItem("P-1"), new ListViewItem("P-2") }, 0);
                    delegado.modificarControles(2, lista, null, 0);
                    // On a FlowLayoutPanel, option 1 adds the very button passed in, not a copy,
                    // as Assert.Same checks.
                    delegado.modificarControles(1, extensiones, extension);
                    // Option 0 sets the label's text and back color. Option 1 with false then
                    // disables the label but keeps its text and color.
                    delegado.modificarControles(0, aviso, "Cargando precios", true, Color.Gold);
                    delegado.modificarControles(1, aviso, null, false, Color.Empty);
                });

                Assert.True(cargando.Visible);
                // The dialog must have been shown on the test thread, even though it was requested
                // from the background thread.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, hiloDialogo);
                Assert.Equal(new[] { "P-1", "P-2" }, lista.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Same(extension, extensiones.Controls[0]);
                Assert.Equal(new object[] { "Cargando precios", Color.Gold, false }, new object[] { aviso.Text, aviso.BackColor, aviso.Enabled });
            }
        }

        [Fact]
        public void dFacturasAgregaRenglonesYMarcaElTimbrado()
        {
            // Turning off the new-row placeholder makes Rows[0] the only row: the one added
            // through the delegate.
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            foreach (string columna in new[] { "colFolio", "colIdDocumentoContpaq", "colTimbrado" })
            {
                grid.Columns.Add(columna, columna);
            }
            Label estado = new Label();
            using (Form formulario = mostrar(grid, estado))
            {
                DFacturas delegado = new DFacturas();
                // Option 0 adds one row to the grid with the given cell values.
                enSegundoPlano(() => delegado.modificarControles(0, grid, new object[] { "", "", "NO" }, false));
                DataGridViewRow fila = grid.Rows[0];

                enSegundoPlano(() =>
                {
                    // Options 4, 5 and 6 write folio, document id and stamped flag into the passed
                    // row. They fill its three cells in column order.
                    delegado.modificarControles(4, estado, true, "F-120", Color.Empty, fila);
                    delegado.modificarControles(5, estado, true, "3051", Color.Empty, fila);
                    delegado.modificarControles(6, estado, true, "SI", Color.Empty, fila);
                    // Option 1 on the grid must leave it read-only.
                    delegado.modificarControles(1, grid, null, true);
                    // Option 7 sets the label's text and color and shows it. Option 1 with false
                    // then disables the label without hiding it.
                    delegado.modificarControles(7, estado, true, "Timbrada", Color.SeaGreen, null);
                    delegado.modificarControles(1, estado, false, null, Color.Empty, null);
                });

                Assert.Equal(new object[] { "F-120", "3051", "SI" }, fila.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.True(grid.ReadOnly);
                Assert.Equal(new object[] { "Timbrada", Color.SeaGreen, true, false }, new object[] { estado.Text, estado.BackColor, estado.Visible, estado.Enabled });
            }
        }

        [Fact]
        public void dFrentesMuestraLosPedidosYAlternaImagenYControl()
        {
            DataGridView grid = new DataGridView();
            PictureBox cargando = new PictureBox();
            Button buscar = new Button();
            using (Form formulario = mostrar(grid, cargando, buscar))
            {
                List<CatalogoEnvio> pedidos = new List<CatalogoEnvio> { new CatalogoEnvio { consecutivo = 10, modoEnvio = "Firma" } };
                DFrentes delegado = new DFrentes();
                enSegundoPlano(() =>
                {
                    // Options 1 and 2 act on the loading picture and the search button. At the end
                    // of the sequence the picture must be hidden and the button disabled.
                    delegado.modificarControles(1, grid, null, cargando, buscar);
                    delegado.modificarControles(2, grid, null, cargando, buscar);
                    delegado.modificarControles(0, grid, pedidos, cargando, buscar);
                });

                Assert.Same(pedidos, grid.DataSource);
                Assert.Equal(10, grid.Rows[0].Cells["consecutivo"].Value);
                Assert.False(cargando.Visible);
                Assert.False(buscar.Enabled);
            }
        }

        [Fact]
        public void dRemisionesCambiaImagenesBotonesYPanel()
        {
            PictureBox cargando = new PictureBox { Visible = false };
            Button pagar = new Button();
            Panel panel = new Panel();
            Image imagen = new Bitmap(8, 8);
            List<Button> botones = new List<Button> { new Button { Text = "R-1" }, new Button { Text = "R-2" } };
            using (Form formulario = mostrar(cargando, pagar, panel))
            {
                DRemisiones delegado = new DRemisiones();
                enSegundoPlano(() =>
                {
                    // Each option reads only its own argument slots and ignores the nulls. Option
                    // 1 shows the loading picture, 3 sets a button's image, 4 disables the control
                    // in the fourth slot, and 6 adds the button list to the panel in order.
                    delegado.modificarControles(1, cargando, null, null, null, false, null, null, null);
                    delegado.modificarControles(3, null, pagar, imagen, null, false, null, null, null);
                    delegado.modificarControles(4, null, null, null, pagar, false, null, null, null);
                    delegado.modificarControles(6, null, null, null, panel, false, null, null, botones);
                });

                Assert.True(cargando.Visible);
                Assert.Same(imagen, pagar.Image);
                Assert.False(pagar.Enabled);
                Assert.Equal(new[] { "R-1", "R-2" }, panel.Controls.Cast<Control>().Select(c => c.Text));
            }
        }

        [Fact]
        public void cambiarImporteYCalcularTotalesDelGrid()
        {
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            // Column indices used below: 2 quantity, 3 price, 4 amount, 5 discount. The weight
            // columns are passed by name.
            foreach (string columna in new[] { "colId", "colCodigo", "colCantidad", "colPrecio", "colImporte", "colDescuento", "colPesoProducto", "colPesoTotal" })
            {
                grid.Columns.Add(columna, columna);
            }
            grid.Rows.Add("1", "CEM", "3", "116", "0", "10", "50", "0");
            grid.Rows.Add("2", "VAR", "2", "58", "0", "0", "10", "0");
            TextBox iva = new TextBox(), subtotal = new TextBox(), total = new TextBox(), descuento = new TextBox();
            Label peso = new Label();

            foreach (DataGridViewRow fila in grid.Rows)
            {
                // The amount is quantity times price: 3 × 116 = 348 and 2 × 58 = 116. The total
                // weight is quantity times unit weight, so 3 × 50 = 150, formatted N2.
                Utils.cambiarImporte(fila, 2, 3, -1, 4, false, "colPesoProducto", "colPesoTotal");
            }
            // Amounts are treated as IVA-included. The total is 348 + 116 = 464, the subtotal is
            // 464 / 1.16 = 400 and IVA is 64. Discounts sum to 10 + 0, and weights sum to 150 + 20
            // = 170.
            Utils.calcularTotales(grid, 4, iva, subtotal, total, descuento, 5, peso);

            Assert.Equal(new[] { 348.0.ToString("N"), 116.0.ToString("N") }, grid.Rows.Cast<DataGridViewRow>().Select(f => f.Cells[4].Value));
            Assert.Equal(150.0.ToString("N2"), grid.Rows[0].Cells["colPesoTotal"].Value);
            Assert.Equal(new[] { 64.0, 400.0, 464.0, 10.0 }.Select(v => v.ToString("N")), new[] { iva.Text, subtotal.Text, total.Text, descuento.Text });
            // The weight text is the N2 number, a newline, then "kg".
            Assert.Equal(170.0.ToString("N2") + "\nkg", peso.Text);

            // por cantidad y precio, el IVA va incluido en el precio como en el importe
            Utils.calcularTotales(grid, 2, 3, iva, subtotal, total);
            Assert.Equal(new[] { 64.0, 400.0, 464.0 }.Select(v => v.ToString("N")), new[] { iva.Text, subtotal.Text, total.Text });
        }

        [Fact]
        public void seleccionarRegistroGridRecorreLosRenglones()
        {
            // Single full-row selection makes SelectedRows[0] the current record.
            DataGridView grid = new DataGridView { AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            grid.Columns.Add("colId", "Id");
            grid.Columns.Add("colNombre", "Nombre");
            grid.Rows.Add("10", "Ana");
            grid.Rows.Add("20", "Luis");
            grid.Rows.Add("30", "Eva");
            Button adelante = new Button(), atras = new Button();
            using (Form formulario = mostrar(grid, adelante, atras))
            {
                grid.Rows[0].Selected = true;

                // The helper returns colId of the newly selected row as an int. Moving forward
                // from row 0 yields 20 and leaves both navigation buttons visible.
                Assert.Equal(20, Utils.seleccionarRegistroGrid(grid, true, adelante, atras));
                Assert.True(atras.Visible && adelante.Visible);
                Assert.Equal(30, Utils.seleccionarRegistroGrid(grid, true, adelante, atras));
                Assert.False(adelante.Visible);
                // en el último, avanzar no cambia la selección
                Assert.Equal(0, Utils.seleccionarRegistroGrid(grid, true, adelante, atras));
                // Row index 2 is still the one selected.
                Assert.Equal(2, grid.SelectedRows[0].Index);
                // Moving back from the last row yields 20, then 10. Reaching the first row hides
                // the back button.
                Assert.Equal(20, Utils.seleccionarRegistroGrid(grid, false, adelante, atras));
                Assert.Equal(10, Utils.seleccionarRegistroGrid(grid, false, adelante, atras));
                Assert.False(atras.Visible);
            }
        }

        [Fact]
        public void pintarEstatusYMostrarOcultarMensaje()
        {
            Label estatus = new Label();
            Button pagar = new Button { Text = "&Pagar" };

            // With the printed flag true, GUARDADO is shown as "GUARDADO/IMPRESO".
            Utils.pintarEstatus(EstatusVentas.GUARDADO, estatus, true);
            Assert.Equal(new object[] { "GUARDADO/IMPRESO", Color.DarkSeaGreen }, new object[] { estatus.Text, estatus.BackColor });
            // When paid, the text becomes PAGADO with the abbreviation in brackets and the color
            // turns SeaGreen. The pay button is relabeled, keeping its "&" mnemonic.
            Utils.pintarEstatus(EstatusVentas.GUARDADO, estatus, true, true, "HN", pagar);
            Assert.Equal(new object[] { "PAGADO[HN]/IMPRESO", Color.SeaGreen, "&Ver Pagos" }, new object[] { estatus.Text, estatus.BackColor, pagar.Text });
            // Order statuses go through an overload without the printed or paid flags.
            Utils.pintarEstatus(EstatusOrden.SURTIDA_PARCIAL, estatus);
            Assert.Equal(new object[] { "SURTIDA PARCIALMENTE", Color.DarkSeaGreen }, new object[] { estatus.Text, estatus.BackColor });

            // Hiding the message also clears the label's text.
            Mensajes.mostrarOcultarMensaje(false, estatus, "", Color.Empty);
            Assert.Equal(new object[] { false, "" }, new object[] { estatus.Visible, estatus.Text });
            // A null label is accepted; this call only has to return without throwing.
            Mensajes.mostrarOcultarMensaje(true, null, "sin etiqueta", Color.Red);
        }
    }
}
