/*
 * Contract for saving employee acquisitions with their products, listing an employee's
 * acquisitions filtered by status, and loading one acquisition by id. Each call names the
 * TipoConexion to use.
 */
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioAdquisicionEmpleado
    {
        long entityAdd(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion);
        long entityUpdate(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion);
        IEnumerable<AdquisicionEmpleado> listadoAdquisicion(long idEmpleado, EstatusAdquisicion estatusAdquisicion, TipoConexion tipoConexion);
        AdquisicionEmpleado buscarAdquisicionPorId(long idAdquisicionEmpleado, TipoConexion tipoConexion);
    }
}
