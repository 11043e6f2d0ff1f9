/*
 * Moves changes to WinForms controls onto the thread that owns them, so background work can clear
 * and fill a ListView, show, hide or enable controls, rebuild a FlowLayoutPanel or open a modal
 * form. Each modificarControles overload checks InvokeRequired on the control it changes. Off the
 * UI thread, it calls Control.Invoke with a callback delegate bound to that same overload. The
 * method then runs again on the owning thread, where InvokeRequired is false, and the change is
 * made. The integer accion picks the change, and values that no case matches do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common.Entities;


namespace Common.Delegados
{
    public class DActualizaciones
    {
        public IAsyncResult asyncrona;

        public delegate void LlamadaActualizaciones();
        public DActualizaciones.LlamadaActualizaciones llamadaActualizaciones;

        /// <summary>
        /// Each callback field is bound in the constructor to the overload whose parameter list
        /// matches its delegate type, so Invoke re-enters the right overload; they must be set
        /// before any cross-thread call, and only the constructor sets them.
        /// </summary>
        private CallBackLlamadaActualizaciones callBackLlamadaActualizaciones;
        private CallBackLlamadaExtensiones callBackLlamadaExtensiones;
        private CallBackLlamadaCargaPrecios callBackLlamadaCargaPrecios;
        private CallBackLlamadaPedidosQuemados callBackLlamadaPedidosQuemados;

        public DActualizaciones()
        {
            // All four lines use the same method group name; the compiler picks a different
            // overload for each by the delegate's parameters.
            this.callBackLlamadaActualizaciones = new CallBackLlamadaActualizaciones(this.modificarControles);
            this.callBackLlamadaExtensiones = new CallBackLlamadaExtensiones(this.modificarControles);
            this.callBackLlamadaCargaPrecios = new CallBackLlamadaCargaPrecios(this.modificarControles);
            this.callBackLlamadaPedidosQuemados = new CallBackLlamadaPedidosQuemados(this.modificarControles);
        }

        #region Delegados
        private delegate void CallBackLlamadaActualizaciones(int accion, PictureBox imagen, Form formulario, IWin32Window owner);
        private delegate void CallBackLlamadaCargaPrecios(int accion, Control control, string texto, bool visibleActivo, Color backcolor);
        private delegate void CallBackLlamadaExtensiones(int accion, FlowLayoutPanel flp, Button boton);
        private delegate void CallBackLlamadaPedidosQuemados(int accion, ListView listado, ListViewItem[] elementos, int numeroColumna);
        #endregion

        /// <summary>
        /// accion 0 clears all items, 1 appends the whole elements array in one AddRange, 2
        /// autosizes the column at numeroColumna. Control.Invoke is synchronous, so a background
        /// caller waits until the UI thread has applied the change.
        /// </summary>
        public void modificarControles(int accion, ListView listado, ListViewItem[] elementos, int numeroColumna)
        {
            switch (accion)
            {
                case 0:
                    if (listado.InvokeRequired)
                        listado.Invoke(this.callBackLlamadaPedidosQuemados, accion, listado, elementos, numeroColumna);
                    else
                        listado.Items.Clear();
                    break;
                case 1:
                    if (listado.InvokeRequired)
                        listado.Invoke(this.callBackLlamadaPedidosQuemados, accion, listado, elementos, numeroColumna);
                    else
                        listado.Items.AddRange(elementos);
                    break;
                case 2:
                    if (listado.InvokeRequired)
                        listado.Invoke(this.callBackLlamadaPedidosQuemados, accion, listado, elementos, numeroColumna);
                    else
                        listado.Columns[numeroColumna].Width = -2;
                    break;
            }
        }

        /// <summary>
        /// accion 0 sets Visible, Text and BackColor together, in that order; accion 1 uses
        /// visibleActivo as the Enabled value and ignores texto and backcolor.
        /// </summary>
        public void modificarControles(int accion, Control control, string texto, bool visibleActivo, Color backcolor)
        {
            switch (accion)
            {
                case 0:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaCargaPrecios, accion, control, texto, visibleActivo, backcolor);
                    else
                    {
                        control.Visible = visibleActivo;
                        control.Text = texto;
                        control.BackColor = backcolor;
                    }
                    break;
                case 1:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaCargaPrecios, accion, control, texto, visibleActivo, backcolor);
                    else
                        control.Enabled = visibleActivo;                    
                    break;
            }
        }

        /// <summary>
        /// accion 0 removes every control from the panel, and accion 1 adds boton at the end of its
        /// flow; on the UI thread, accion 0 never reads boton.
        /// </summary>
        public void modificarControles(int accion, FlowLayoutPanel flp, Button boton)
        {
            switch (accion)
            {
                case 0:
                    if (flp.InvokeRequired)
                        flp.Invoke(this.callBackLlamadaExtensiones, accion, flp, boton);
                    else
                        flp.Controls.Clear();
                    break;
                case 1:
                    if (flp.InvokeRequired)
                        flp.Invoke(this.callBackLlamadaExtensiones, accion, flp, boton);
                    else
                        flp.Controls.Add(boton);
                    break;
            }
        }


        /// <summary>
        /// Only accion 0, 1 and 3 act here: 0 hides imagen, 1 shows it, 3 opens formulario modally
        /// with owner as its owner window. For case 3, imagen only decides which thread runs the
        /// call.
        /// </summary>
        public void modificarControles(int accion, PictureBox imagen, Form formulario, IWin32Window owner)
        {
            switch (accion)
            {
                case 0:
                    if (imagen.InvokeRequired)
                        imagen.Invoke(this.callBackLlamadaActualizaciones, accion, imagen, formulario, owner);
                    else
                        imagen.Visible = false;
                    break;
                case 1:
                    if (imagen.InvokeRequired)
                        imagen.Invoke(this.callBackLlamadaActualizaciones, accion, imagen, formulario, owner);
                    else
                        imagen.Visible = true;
                    break;
                case 3:
                    if (imagen.InvokeRequired)
                        imagen.Invoke(this.callBackLlamadaActualizaciones, accion, imagen, formulario, owner);
                    else
                        formulario.ShowDialog(owner);
                    break;
            }
        }
    }
}
