/*
 * Contract for inserting or updating a Persona and loading one by id, each on the chosen
 * connection.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPersona
    {
        long entityAdd(Persona persona, TipoConexion tipoConexion);
        long entityUpdate(Persona persona, TipoConexion tipoConexion);
        Persona personaPorId(long idPersona, TipoConexion tipoConexion);
    }
}
