/*
 * Contract for employee data: add and update, a catalog per branch, lookup by id or by internal
 * code, and status changes. It also lists employees filtered either by one Puesto or by a list of
 * puesto ids given as integers. Other members return an employee code and resolve a personal key
 * to a string.
 */
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioEmpleado
    {
        long entityAdd(Empleado empleado, TipoConexion tipoConexion);
        long entityUpdate(Empleado empleado, TipoConexion tipoConexion);
        IEnumerable<CatalogoEmpleado> catalogo(long idSucursal, TipoConexion tipoConexion);
        Empleado empleadoPorId(long idEmpleado, TipoConexion tipoConexion);
        IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(Puesto puesto, bool esCombo, TipoConexion tipoConexion);
        IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(List<int> puestos, bool esCombo, TipoConexion tipoConexion);
        Empleado buscarEmpleadoPorCodigo(string codigoInterno, TipoConexion tipoConexion);
        bool cambiarEstatusEmpleado(long idEmpleado, EstatusEmpleado estatus, TipoConexion tipoConexion);
        string obtenerCodigoEmpleado(TipoConexion tipoConexion);
        string obtenerBuscarClavePersonal(string clavePersonal, TipoConexion tipoConexion);
    }
}
