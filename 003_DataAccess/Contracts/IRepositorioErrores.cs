/*
 * Contract for storing one Error record on a chosen connection.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioErrores
    {
        long entityAdd(Error error, TipoConexion tipoConexion);
    }
}
