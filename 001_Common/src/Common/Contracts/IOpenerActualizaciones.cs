/*
 * Contract with one parameterless void member, ejecutarActualizacion.
 */
namespace Common.Contracts
{
    public interface IOpenerActualizaciones
    {
        void ejecutarActualizacion();
    }
}
