/*
 * Wraps the customer repository for reads and writes, passing the tipoConexion inherited from
 * ModoConexion to the repository and to every helper model it creates, so all the work goes to the
 * same database. Reading a customer takes a second lookup to fill in its persona. Saving an
 * incident also records a branch movement that points at the new incident.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class ClienteModelo : ModoConexion
    {
        private IRepositorioCliente repositorioCliente;

        public ClienteModelo()
        {
            repositorioCliente = new RepositorioCliente();
        }

        public Cliente clientePorId(long idCliente)
        {
            Cliente cliente = repositorioCliente.clientePorId(idCliente, tipoConexion);
            if (cliente != null)
            {
                PersonaModelo personaModelo = new PersonaModelo();
                personaModelo.tipoConexion = tipoConexion;
                // Only the idPersona of the persona that the repository returned is used here, and
                // the full persona replaces it.
                cliente.persona = personaModelo.personaPorId(cliente.persona.idPersona);
            }
            return cliente;
        }

        public long guardarIncidencia(IncidenciaCliente incidenciaCliente)
        {
            long ejecutado = repositorioCliente.guardarIncidencia(incidenciaCliente, tipoConexion);
            if (ejecutado > 0)
            {
                // This relies on the repository having set idIncidenciaCliente on the object, and
                // the movement is saved only when the insert reported a positive result.
                incidenciaCliente.movimientoSucursal.idEntidad = incidenciaCliente.idIncidenciaCliente;
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.tipoConexion = tipoConexion;
                movimientoSucursalModelo.guardar(incidenciaCliente.movimientoSucursal);
            }
            return ejecutado;
        }

        public int actualizarRegimenFiscal(long idDatosFiscales, string regimenFiscal, string usoCfdi)
        {
            return repositorioCliente.actualizarRegimenFiscal(idDatosFiscales, regimenFiscal, usoCfdi, tipoConexion);
        }
    }
}
