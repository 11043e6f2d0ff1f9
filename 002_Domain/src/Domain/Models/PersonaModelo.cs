/*
 * Domain-layer wrapper that sends Persona saves and lookups to a RepositorioPersona it creates
 * itself. It passes along the tipoConexion inherited from ModoConexion.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class PersonaModelo : ModoConexion
    {
        private IRepositorioPersona repositorioPersona;

        public PersonaModelo()
        {
            repositorioPersona = new RepositorioPersona();
        }

        public long guardar(Persona persona)
        {
            // An idPersona of 0 marks a record that was never saved, so it is inserted; any other
            // value updates the existing row.
            if (persona.idPersona == 0)
            {
                return repositorioPersona.entityAdd(persona, tipoConexion);
            }
            return repositorioPersona.entityUpdate(persona, tipoConexion);
        }

        public Persona personaPorId(long idPersona)
        {
            return repositorioPersona.personaPorId(idPersona, tipoConexion);
        }
    }
}
