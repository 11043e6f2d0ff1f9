/*
 * Routes UI updates onto the thread that owns a control: modificarControles takes an action code
 * and a set of possible targets, and when the control it checks reports InvokeRequired it calls
 * itself again through the stored delegate on that control's thread, otherwise it applies the
 * change directly. Codes 0 and 1 hide or show the picture box, 3 sets a button image, 4 and 5 set
 * a control's Enabled or Visible, 6 adds a list of buttons to a control and 7 clears its children.
 * Other codes, including 2, match no case and change nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Delegados
{
    public class DRemisiones
    {
        /// <summary>
        /// Para la busqueda con delegados
        /// </summary>
        public IAsyncResult asyncrona;

        /// <summary>
        /// Its parameter list must match modificarControles exactly, because Invoke passes the
        /// object array to it by position.
        /// </summary>
        private CallBackLlamadaBuscarRemisiones callBackLlamadaBuscarRemisiones;
        private delegate void CallBackLlamadaBuscarRemisiones(Int32 accion, PictureBox imagen, Button boton, Image image, Control control, Boolean activoVisible, Label label, String texto, List<Button> botones);
        
        public LlamadaBuscarRemisiones llamadaBuscarRemisiones = null;
        public delegate void LlamadaBuscarRemisiones();

        public DRemisiones()
        {
            // Created once so every cross-thread call reuses the same delegate; the Invoke calls
            // below depend on it being set here.
            this.callBackLlamadaBuscarRemisiones = new CallBackLlamadaBuscarRemisiones(modificarControles);
        }

        public void modificarControles(int accion, PictureBox imagen, Button boton, Image image, Control control, bool activoVisible, Label label, string texto,List<Button> botones)
        {
            switch (accion)
            {
                case 0:
                    // Invoke blocks the caller until the owning thread runs the same call, where
                    // InvokeRequired is false and the else branch applies; imagen must be non-null
                    // for codes 0 and 1.
                    if (imagen.InvokeRequired)
                    {
                        imagen.Invoke(callBackLlamadaBuscarRemisiones, new object[] { accion, imagen, boton, image, control, activoVisible, label, texto,botones });
                    }
                    else
                    {
                        imagen.Visible = false;
                    }
                    break;
                case 1:
                    if (imagen.InvokeRequired)
                    {
                        imagen.Invoke(callBackLlamadaBuscarRemisiones, new object[] { accion, imagen, boton, image, control, activoVisible, label, texto, botones });
                    }
                    else
                    {
                        imagen.Visible = true;
                    }
                    break;
                case 3:
                    // Code 3 checks boton's thread, so boton must be non-null; a null image
                    // removes the button's picture.
                    if (boton.InvokeRequired)
                    {
                        boton.Invoke(callBackLlamadaBuscarRemisiones, new object[] { accion, imagen, boton, image, control, activoVisible, label, texto,botones });
                    }
                    else
                    {
                        boton.Image = image;
                    }
                    break;
                // Codes 4 and 5 both use activoVisible: true enables or shows the control, false
                // disables or hides it.
                case 4:
                    if (control.InvokeRequired)
                    {
                        control.Invoke(callBackLlamadaBuscarRemisiones, new object[] { accion, imagen, boton, image, control, activoVisible, label, texto,botones });
                    }
                    else
                    {
                        control.Enabled = activoVisible;
                    }
                    break;
                case 5:
                    if (control.InvokeRequired)
                    {
                        control.Invoke(callBackLlamadaBuscarRemisiones, new object[] { accion, imagen, boton, image, control, activoVisible, label, texto,botones });
                    }
                    else
                    {
                        control.Visible = activoVisible;
                    }
                    break;
                case 6:
                    if (control.InvokeRequired)
                    {
                        control.Invoke(callBackLlamadaBuscarRemisiones, new object[] { accion, imagen, boton, image, control, activoVisible, label, texto, botones});
                    }
                    else
                    {
                        // Adds the buttons in list order; botones and control must be non-null for
                        // code 6.
                        control.Controls.AddRange(botones.ToArray());
                    }
                    break;
                case 7:
                    if (control.InvokeRequired)
                    {
                        control.Invoke(callBackLlamadaBuscarRemisiones, new object[] { accion, imagen, boton, image, control, activoVisible, label, texto, botones});
                    }
                    else
                    {
                        control.Controls.Clear();
                    }
                    break;
            }
        }
    }
}
