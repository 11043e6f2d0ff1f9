/*
 * Maintains spare parts and their links to truck services through IRepositorioRefaccion. Parts are
 * saved by insert when idRefaccion is 0 and by update otherwise. Part-service links can be added,
 * checked, have their quantity changed, listed per service and deleted. The two catalog reads and
 * the category list pass no connection type, while every other call passes the model's
 * tipoConexion.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class RefaccionModelo : ModoConexion
    {
        IRepositorioRefaccion repositorioRefaccion;

        public RefaccionModelo()
        {
            repositorioRefaccion = new RepositorioRefaccion();
        }

        public long guardar(Refaccion refaccion)
        {
            long ejecutado = 0;

            if (refaccion.idRefaccion == 0)
            {
                ejecutado = repositorioRefaccion.entityAdd(refaccion, this.tipoConexion);
            }
            else
            {
                ejecutado = repositorioRefaccion.entityUpdate(refaccion, this.tipoConexion);
            }
            return ejecutado;
        }

        public IEnumerable<Refaccion> catalogo()
        {
            return repositorioRefaccion.entityList();
        }

        /// <summary>
        /// Unlike catalogo(), this passes the esCombo flag to the repository, which decides what
        /// the list contains.
        /// </summary>
        public IEnumerable<Refaccion> catalogo(bool esCombo)
        {
            return repositorioRefaccion.catalogo(esCombo);
        }

        public Refaccion refaccionPorId(long idRefaccion)
        {
            return repositorioRefaccion.refaccionPorId(idRefaccion, tipoConexion);
        }

        public long guardarRefaccionServicio(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.guardarRefaccionServicio(refaccionServicio, tipoConexion);
        }

        /// <summary>
        /// Returns the repository's bool. guardarRefaccionServicio does not call this check itself,
        /// so callers must run it first if they need it.
        /// </summary>
        public bool validarRefaccionServicio(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.validarRefaccionServicio(refaccionServicio, tipoConexion);
        }

        public int actualizarCantidadServicioRefaccion(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.actualizarCantidadServicioRefaccion(refaccionServicio, tipoConexion);
        }

        /// <summary>
        /// Lists the parts linked to one service, identified by idServicioCamion.
        /// </summary>
        public List<RefaccionServicio> refaccionesServicio(long idServicioCamion)
        {
            return repositorioRefaccion.refaccionesServicio(idServicioCamion, tipoConexion);
        }
        public int eliminarServicioRefaccion(RefaccionServicio refaccionServicio)
        {
            return repositorioRefaccion.eliminarServicioRefaccion(refaccionServicio, tipoConexion);
        }

        /// <summary>
        /// For a part not yet saved, pass 0 as idRefaccion, matching guardar's rule for new parts.
        /// </summary>
        public bool validarCodigoExistente(string codigo, long idRefaccion)
        {
            return repositorioRefaccion.validarCodigoExistente(codigo, idRefaccion, tipoConexion);
        }

        public List<CategoriaRefaccion> categoriaRefaccion()
        {
            return repositorioRefaccion.categoriaRefaccion();
        }
    }
}
