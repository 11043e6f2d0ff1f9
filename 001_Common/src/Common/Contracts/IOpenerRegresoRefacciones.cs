/*
 * Contract with one member that takes a long id and a double cantidad.
 */
namespace Common.Contracts
{
    public interface IOpenerRegresoRefacciones
    {
        void asignarRefaccion(long idRefaccion, double cantidad);
    }
}
