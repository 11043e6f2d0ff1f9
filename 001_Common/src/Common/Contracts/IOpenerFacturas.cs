/*
 * Declares two contracts. IOpenerFacturas takes a bool, or a text with a Color.
 * IOpenerImagenes.seleccionarRegistroGrid takes a direction flag and two Controls and returns a
 * long.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Common.Contracts
{
    public interface IOpenerFacturas
    {
        void modificarControl(bool habilitar);

        void cambiarTextoEstatus(string texto, Color colorFondo);
    }

    public interface IOpenerImagenes
    {
        long seleccionarRegistroGrid(bool esDerecha, Control adelante, Control atras);
    }
}
