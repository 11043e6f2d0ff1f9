/*
 * Like IOpener.buscarProducto but without esPaquete. The two interfaces are separate types.
 */
namespace Common.Contracts
{
    public interface IOpenerRegresoProducto
    {
        void buscarProducto(string codigoInterno, bool vieneDeRegreso);
    }
}
