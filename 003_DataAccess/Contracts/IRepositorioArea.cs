/*
 * Contract for linking or unlinking an employee and an area, as the agregar flag chooses, and for
 * checking whether that link exists.
 */
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioArea
    {
        long agregarQuitarArea(bool agregar, long idEmpleado, long idArea, TipoConexion tipoConexion);
        bool existeEmpleadoArea(long idEmpleado, long idArea, TipoConexion tipoConexion);
    }
}
