/*
 * Adds an employee to an area or removes them through the area repository on this model's
 * connection.
 */
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class AreaModelo : ModoConexion
    {
        private IRepositorioArea repositorioArea;

        public AreaModelo()
        {
            repositorioArea = new RepositorioArea();
        }

        public long agregarQuitarArea(bool agregar, long idEmpleado, long idArea, bool validarExistente)
        {
            // The existence check runs only when adding with validarExistente; an existing link
            // returns 0 without writing, and removals are never checked.
            if (agregar && validarExistente && repositorioArea.existeEmpleadoArea(idEmpleado, idArea, tipoConexion))
            {
                return 0;
            }
            return repositorioArea.agregarQuitarArea(agregar, idEmpleado, idArea, tipoConexion);
        }
    }
}
