/*
 * Contract with one member that takes the bool tableroAbierto.
 */
namespace Common.Contracts
{
    public interface IOpenerTablero
    {
        void tableroAbiertoCerrado(bool tableroAbierto);
    }
}
