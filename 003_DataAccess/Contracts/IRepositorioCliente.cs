/*
 * Contract for loading a client by id, saving a client incident, and updating the fiscal regime
 * and CFDI use on one fiscal-data record.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCliente
    {
        Cliente clientePorId(long idCliente, TipoConexion tipoConexion);
        long guardarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion);
        int actualizarRegimenFiscal(long idDatosFiscales, string regimenFiscal, string usoCfdi, TipoConexion tipoConexion);
    }
}
