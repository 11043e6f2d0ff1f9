/*
 * Contract with one member that receives a Uniforme entity.
 */
using Common.Entities;

namespace Common.Contracts
{
    public interface IOpenerRegresoUniforme
    {
        void buscarUniforme(Uniforme uniforme);
    }
}
