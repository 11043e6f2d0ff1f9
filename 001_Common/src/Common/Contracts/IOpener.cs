/*
 * Contract with three members. buscarProducto's esPaquete defaults to false, so callers may pass
 * only two arguments.
 */
using Common.Entities;
using System.Windows.Forms;

namespace Common.Contracts
{
    public interface IOpener
    {
        void buscarProducto(string codigoInterno, bool vieneDeRegreso, bool esPaquete = false);
        void limpiarControlesCerrarSesion();
        void activarControlesInicioSesion(TextBox txtCodigo, Label lblMensaje);
    }
}
