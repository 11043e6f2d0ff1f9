/*
 * Contract with three members, each of which receives a WinForms Control to act on.
 */
using System.Windows.Forms;

namespace Common.Contracts
{
    public interface IOpenerPrincipal
    {
        void seleccionarControl(Control control);
        void activarControl(Control control);
        void desactivarControl(Control control);
    }
}
