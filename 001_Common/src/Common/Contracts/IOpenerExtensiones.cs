/*
 * Same single member as IOpenerActualizaciones, but a distinct type, so neither interface
 * implements the other.
 */
namespace Common.Contracts
{
    public interface IOpenerExtensiones
    {
        void ejecutarActualizacion();
    }
}
