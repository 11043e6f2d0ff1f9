/*
 * Contract with two callbacks. One passes a Cliente, a Domicilio and a flag; the other passes an
 * IncidenciaCliente.
 */
using Common.Entities;

namespace Common.Contracts
{
    public interface IOpenerRegreso
    {
        void regresarCliente(Cliente cliente, Domicilio domicilio, bool nuevaRemision);
        void regresarIncidencia(IncidenciaCliente incidenciaCliente);
    }
}
