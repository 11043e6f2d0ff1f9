/*
 * Shared static text and helpers for the WinForms UI. It holds readonly message strings and two
 * mutable settings, plus methods that show or hide a Label with text and color, open a MessageBox,
 * and map a branch id to a server name. There is no state beyond the static fields.
 * numeroFilasPorPagina and costoKilometro are plain public statics, so any caller can change them
 * for the whole process.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Common.Cache
{
    public static class Mensajes
    {
        public static readonly string BARRA_TITULO = "Comercial Ejemplo";
        public static readonly string SESION_NO_INICIADA = "SESION NO INICIADA";
        public static readonly string ESPECIFICAR_USUARIO_PASSWORD = "Favor de especificar usuario y password.";
        public static readonly string USUARIO_NO_EXISTE = "El usuario especificado no existe.";
        public static readonly string PASSWORD_INCORRECTO = "La contraseña especificada es incorrecta.";
        public static readonly string ERROR_GENERAL_LOGIN = "Ocurrió un error en el inicio de sesión, favor de intentar nuevamente.";
        public static readonly string SIN_PERMISOS_PARA_SUCURSAL = "El usuario Actual no tiene permisos para acceder en ésta sucursal.";
        public static readonly string USUARIO_INACTIVO = "El usuario se encuentra inactivo.";
        public static readonly string SIN_PERMISO = "El usuario no cuenta con permiso para ésta accion.";
        public static readonly string CONEXION = "Se detectó un problema en la BD o no se pudo establecer la conexión al servidor";
        public static readonly string ENCABEZADO_GUARDADO = "Exportar información.";
        private static readonly string NOMBRE_EQUIPO_SERVIDOR = "SERVIDOR";
        private static readonly string NOMBRE_EQUIPO_SERVIDOR_MA = "SERVIDOR2011";
        public static int numeroFilasPorPagina = 14;
        public static double costoKilometro = 10;

        /// <summary>
        /// Sets Visible, Text and BackColor together, so passing mostrar false still overwrites the
        /// text and color. A null Label is silently ignored.
        /// </summary>
        public static void mostrarOcultarMensaje(bool mostrar, Label control, string mensaje, Color backColor)
        {
            if (control != null)
            {
                control.Visible = mostrar;
                control.Text = mensaje;
                control.BackColor = backColor;
            }
        }

        public static void alert(string texto, string titulo = "Alertas")
        {
            MessageBox.Show(texto, titulo);
        }

        /// <summary>
        /// With a null owner this falls back to the unowned MessageBox.Show overload, which behaves
        /// the same as alert(texto, titulo).
        /// </summary>
        public static void alert(string texto, string titulo, IWin32Window owner)
        {
            if (owner != null)
                MessageBox.Show(owner, texto, titulo);
            else
                MessageBox.Show(texto, titulo);
        }

        /// <summary>
        /// Only idSucursal 100010 yields NOMBRE_EQUIPO_SERVIDOR_MA. Any other id, including 0 or a
        /// negative number, gets NOMBRE_EQUIPO_SERVIDOR.
        /// </summary>
        public static string getServerName(long idSucursal)
        {
            switch (idSucursal)
            {
                case 100010: return NOMBRE_EQUIPO_SERVIDOR_MA;
                default: return NOMBRE_EQUIPO_SERVIDOR;
            }
        }
    }
}
