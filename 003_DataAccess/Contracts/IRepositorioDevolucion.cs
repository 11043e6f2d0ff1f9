/*
 * Contract that answers whether a return exists for an element of a given kind.
 */
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioDevolucion
    {
        bool existeDevolucion(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion);
    }
}
