/*
 * Contract with one member that takes an idProveedor as a long.
 */
namespace Common.Contracts
{
    public interface IOpenerRegresoProveedor
    {
        void buscarProveedor(long idProveedor);
    }
}
