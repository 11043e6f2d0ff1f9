/*
 * Applies changes to an invoice grid and related controls from any thread by routing them through
 * Control.Invoke. Each modificarControles overload checks InvokeRequired on its target. When
 * needed, it re-enters itself on the UI thread through a callback delegate that the constructor
 * bound to the same overload. On the UI thread, the integer accion picks one change, and values no
 * case matches do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Delegados
{
    public class DFacturas
    {
        #region Atributos
        public IAsyncResult asyncrona;

        public delegate void LlamadaProcesarFacturas(bool soloGuardar);
        public DFacturas.LlamadaProcesarFacturas llamadaProcesarFacturas;

        private CallBackLlamadaProcesarFacturas callBackLlamadaProcesarFacturas;
        private CallBackLlamadaModificarControles callBackLlamadaModificarControles;
        #endregion

        #region Constructor
        public DFacturas()
        {
            // callBackLlamadaProcesarFacturas binds to the Control overload and
            // callBackLlamadaModificarControles to the DataGridView overload; the compiler chooses
            // each by matching the delegate's parameter list.
            this.callBackLlamadaProcesarFacturas = new CallBackLlamadaProcesarFacturas(this.modificarControles);
            this.callBackLlamadaModificarControles = new CallBackLlamadaModificarControles(this.modificarControles);
        }
        #endregion

        /// <summary>
        /// accion 0 appends one row whose cells take valores in column order; accion 1 sets
        /// ReadOnly on the whole grid to trueFalse.
        /// </summary>
        public void modificarControles(int accion, DataGridView dgvProcesar, Object[] valores, bool trueFalse)
        {
            switch (accion)
            {
                case 0:
                    if (dgvProcesar.InvokeRequired)
                        dgvProcesar.Invoke(this.callBackLlamadaModificarControles, accion, dgvProcesar, valores, trueFalse);
                    else
                        dgvProcesar.Rows.Add(valores);

                    break;
                case 1:
                    if (dgvProcesar.InvokeRequired)
                        dgvProcesar.Invoke(this.callBackLlamadaModificarControles, accion, dgvProcesar, valores, trueFalse);
                    else
                        dgvProcesar.ReadOnly = trueFalse;
                    break;
            }
        }

        /// <summary>
        /// accion 0 to 3 set Visible, Enabled, Text or BackColor of control; 4 to 6 write
        /// textoControl into the colFolio, colIdDocumentoContpaq or colTimbrado cell of fila; 7
        /// sets Visible, BackColor and Text together. Every case reads control, while fila is read
        /// only by cases 4 to 6.
        /// </summary>
        public void modificarControles(int accion, Control control, bool visibleActivo, string textoControl, Color color, DataGridViewRow fila)
        {
            switch (accion)
            {
                case 0:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                        control.Visible = visibleActivo;
                    break;
                case 1:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                        control.Enabled = visibleActivo;
                    break;
                case 2:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                        control.Text = textoControl;
                    break;
                case 3:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                        control.BackColor = color;
                    break;
                case 4:
                    // In the cell cases control is read only to choose the thread, and the cell is
                    // written on the thread that owns control; fila's grid must have a column with
                    // the given name.
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                        fila.Cells["colFolio"].Value = textoControl;
                    break;
                case 5:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                        fila.Cells["colIdDocumentoContpaq"].Value = textoControl;
                    break;
                case 6:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                        fila.Cells["colTimbrado"].Value = textoControl;
                    break;
                case 7:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaProcesarFacturas, accion, control, visibleActivo, textoControl, color, fila);
                    else
                    {
                        control.Visible = visibleActivo;
                        control.BackColor = color;
                        control.Text = textoControl;
                    }

                    break;
            }
            
        }

        #region Delegados
        private delegate void CallBackLlamadaModificarControles(int accion, DataGridView dgvProcesar, Object[] valores, bool trueFalse);
        private delegate void CallBackLlamadaProcesarFacturas(int accion, Control control, bool visibleActivo, string textoControl, Color color, DataGridViewRow fila);
        #endregion
    }
}
