/*
 * Applies a text, visibility or enabled-state change to a WinForms control from any thread. The
 * constructor binds a callback delegate to modificarControles. When the method is called off the
 * control's thread, it passes that same callback to Control.Invoke, so it runs again on the owning
 * thread and then sets the property directly.
 */
using System;
using System.Windows.Forms;
using Common.ValueObjects;

namespace Common.Utils
{
    public class Delegados
    {
        #region delegados
        public delegate void CallBackLlamadaActualizacionAutomatica(OpcionesModificarControles opcionesModificarControles, Control control, string textoMostrar, bool visibleActivo);
        #endregion
        #region variables locales
        public CallBackLlamadaActualizacionAutomatica callBackLlamadaActualizacionAutomatica;
        public delegate void LlamadaActualizacionAutomatica();
        public LlamadaActualizacionAutomatica llamadaActualizacionAutomatica;
        public IAsyncResult asyncronaActualizacionAutomatica;
        #endregion
        /// <summary>
        /// This must run before modificarControles is called from a worker thread, because the
        /// Invoke path passes this callback.
        /// </summary>
        public Delegados()
        {
            callBackLlamadaActualizacionAutomatica = new CallBackLlamadaActualizacionAutomatica(modificarControles);
        }
        /// <summary>
        /// textoMostrar is read only for ASIGNAR_TEXTO, and visibleActivo only for the other two
        /// options. Any other option value does nothing, and any exception, such as one from a null
        /// control, is discarded by the empty catch.
        /// </summary>
        public void modificarControles(OpcionesModificarControles opcion, Control control, string textoMostrar, bool visibleActivo)
        {
            try
            {
                switch (opcion)
                {
                    case OpcionesModificarControles.ASIGNAR_TEXTO:
                        // Invoke blocks until the owning thread has run the re-entered call, so
                        // the change is already applied when this call returns.
                        if (control.InvokeRequired)
                            control.Invoke(callBackLlamadaActualizacionAutomatica, new object[] { opcion, control, textoMostrar, visibleActivo });
                        else
                            control.Text = textoMostrar;
                        break;
                    case OpcionesModificarControles.MOSTRAR_OCULTAR:
                        if (control.InvokeRequired)
                            control.Invoke(callBackLlamadaActualizacionAutomatica, new object[] { opcion, control, textoMostrar, visibleActivo });
                        else
                            control.Visible = visibleActivo;
                        break;
                    case OpcionesModificarControles.ACTIVAR_DESACTIVAR:
                        if (control.InvokeRequired)
                            control.Invoke(callBackLlamadaActualizacionAutomatica, new object[] { opcion, control, textoMostrar, visibleActivo });
                        else
                            control.Enabled = visibleActivo;
                        break;
                }
            }
            catch
            {
            }
        }
    }
}
