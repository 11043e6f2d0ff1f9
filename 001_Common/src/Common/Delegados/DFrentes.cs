/*
 * Wraps a raw window handle as an IWin32Window and provides two helpers that push search results
 * and control state changes onto the UI thread. DRemisionesSucursal and DFrentes follow one
 * pattern. Each modificarControles checks InvokeRequired on the control that the chosen accion
 * touches. Off the UI thread, it calls Invoke with a callback that the constructor bound to the
 * same overload. The method then runs again on the owning thread, where the change is applied.
 * Only the control a case touches is dereferenced, so the other arguments may be null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Common.Entities;
using Common.Objetos;
using Common.Catalogs;

namespace Common.Delegados
{
    /// <summary>
    /// Lets a bare handle serve where WinForms asks for an IWin32Window, such as the owner argument
    /// that DActualizaciones passes to ShowDialog.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            // The handle is stored as given, with no check, and Handle returns it unchanged.
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }

    public class DRemisionesSucursal
    {
        #region Atributos
        public IAsyncResult asyncrona;

        public delegate void LlamadaBuscarRemisionesSucursal();
        public DRemisionesSucursal.LlamadaBuscarRemisionesSucursal llamadaBuscarRemisionesSucursal;

        private CallBackLlamadaBuscarRemisionesSucursal callBackLlamadaBuscarRemisionesSucursal;
        private CallBackLlamadaBuscarTraspasosSucursal callBackLlamadaBuscarTraspasosSucursal;
        #endregion

        #region Constructor
        /// <summary>
        /// Both callbacks use the same method name; the element type of each delegate's IEnumerable
        /// parameter decides whether Invoke re-enters the remisiones or the traspasos overload.
        /// </summary>
        public DRemisionesSucursal()
        {
            this.callBackLlamadaBuscarRemisionesSucursal = new CallBackLlamadaBuscarRemisionesSucursal(this.modificarControles);
            this.callBackLlamadaBuscarTraspasosSucursal = new CallBackLlamadaBuscarTraspasosSucursal(this.modificarControles);
        }
        #endregion

        #region Metodos Principales
        /// <summary>
        /// accion 0 and 1 flip Enabled and Visible of control, so a second call restores the first
        /// state; 2 and 3 set the text of txtTexto or lblTexto; 4 binds datos to grid. Each case
        /// tests InvokeRequired on the control it changes, not on control.
        /// </summary>
        public void modificarControles(int accion, Control control, TextBox txtTexto, Label lblTexto, string texto, DataGridView grid, IEnumerable<RemisionSucursal> datos)
        {
            switch (accion) //Actualiza todo el control o un elemento del control
            {
                case 0:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaBuscarRemisionesSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        control.Enabled = !control.Enabled;
                    break;
                case 1:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaBuscarRemisionesSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        control.Visible = !control.Visible;
                    break;
                case 2:
                    if (txtTexto.InvokeRequired)
                        txtTexto.Invoke(this.callBackLlamadaBuscarRemisionesSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        txtTexto.Text = texto;
                    break;
                case 3:
                    if (lblTexto.InvokeRequired)
                        lblTexto.Invoke(this.callBackLlamadaBuscarRemisionesSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        lblTexto.Text = texto;
                    break;
                case 4:
                    if (grid.InvokeRequired)
                        grid.Invoke(this.callBackLlamadaBuscarRemisionesSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        grid.DataSource = datos;
                    break;                
            }            
        }

        /// <summary>
        /// Same cases as the remisiones overload, differing only in the element type of datos. The
        /// compile-time type of the argument picks the overload, so a bare null for datos is
        /// ambiguous between the two and needs a cast.
        /// </summary>
        public void modificarControles(int accion, Control control, TextBox txtTexto, Label lblTexto, string texto, DataGridView grid, IEnumerable<TraspasoSucursal> datos)
        {
            switch (accion) //Actualiza todo el control o un elemento del control
            {
                case 0:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaBuscarTraspasosSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        control.Enabled = !control.Enabled;
                    break;
                case 1:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaBuscarTraspasosSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        control.Visible = !control.Visible;
                    break;
                case 2:
                    if (txtTexto.InvokeRequired)
                        txtTexto.Invoke(this.callBackLlamadaBuscarTraspasosSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        txtTexto.Text = texto;
                    break;
                case 3:
                    if (lblTexto.InvokeRequired)
                        lblTexto.Invoke(this.callBackLlamadaBuscarTraspasosSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        lblTexto.Text = texto;
                    break;
                case 4:
                    if (grid.InvokeRequired)
                        grid.Invoke(this.callBackLlamadaBuscarTraspasosSucursal, accion, control, txtTexto, lblTexto, texto, grid, datos);
                    else
                        grid.DataSource = datos;
                    break;
            }            
        }
        #endregion
        #region Delegados
        private delegate void CallBackLlamadaBuscarRemisionesSucursal(int accion, Control control, TextBox txtTexto, Label lblTexto, string texto, DataGridView grid, IEnumerable<RemisionSucursal> datos);
        private delegate void CallBackLlamadaBuscarTraspasosSucursal(int accion, Control control, TextBox txtTexto, Label lblTexto, string texto, DataGridView grid, IEnumerable<TraspasoSucursal> datos);
        #endregion
    }

    public class DFrentes
    {
        #region Atributos
        public IAsyncResult asyncrona;

        public delegate void LlamadaBuscarFrentes();
        public DFrentes.LlamadaBuscarFrentes llamadaBuscarFrentes;

        private CallBackLlamadaBuscarFrentes callBackLlamadaFrentes;
        #endregion

        #region Constructor
        public DFrentes()
        {
            // The callback must exist before any call from another thread, and only the
            // constructor sets it.
            this.callBackLlamadaFrentes = new CallBackLlamadaBuscarFrentes(this.modificarControles);
        }
        #endregion

        #region Metodos Principales
        /// <summary>
        /// accion 0 binds listaPedidos to datagrid, 1 flips imagen's Visible, 2 flips control's
        /// Enabled; because 1 and 2 flip rather than set, showing and hiding must be called in
        /// pairs.
        /// </summary>
        public void modificarControles(int accion, DataGridView datagrid, IEnumerable<CatalogoEnvio> listaPedidos, PictureBox imagen, Control control)
        {
            switch (accion) //Actualizacion  de la grid y la imagen
            {
                case 0:
                    if (datagrid.InvokeRequired)
                        datagrid.Invoke(this.callBackLlamadaFrentes, accion, datagrid, listaPedidos, imagen, control);
                    else
                        datagrid.DataSource = listaPedidos;
                break;
                case 1:
                    if (imagen.InvokeRequired)
                        imagen.Invoke(this.callBackLlamadaFrentes, accion, datagrid, listaPedidos, imagen, control);
                    else
                        imagen.Visible = !imagen.Visible;
                break;
                case 2:
                    if (control.InvokeRequired)
                        control.Invoke(this.callBackLlamadaFrentes, accion, datagrid, listaPedidos, imagen, control);
                    else
                        control.Enabled = !control.Enabled;
                break;   
            }

        }
        #endregion

        #region Delegados
        private delegate void CallBackLlamadaBuscarFrentes(int accion, DataGridView datagrid, IEnumerable<CatalogoEnvio> pedidosEnviados, PictureBox imagen, Control control);
        #endregion
    }

}
