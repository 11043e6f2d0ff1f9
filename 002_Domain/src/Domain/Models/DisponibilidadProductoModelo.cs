/*
 * Reads and saves product availability records through a repository it creates itself, choosing
 * insert or update by whether the record's id is still zero.
 */
using System.Collections.Generic;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.Entities;

namespace Domain.Models
{
    public class DisponibilidadProductoModelo : ModoConexion
    {
        private IRepositorioDisponibilidadProducto repositorioDisponibilidadProducto;
        public DisponibilidadProductoModelo()
        {
            repositorioDisponibilidadProducto = new RepositorioDisponibilidadProducto();
        }

        /// <summary>
        /// Lists the records through entityList, without passing the inherited connection type that
        /// the save path uses.
        /// </summary>
        public IEnumerable<DisponibilidadProducto> catalogo()
        {
            return repositorioDisponibilidadProducto.entityList();
        }

        public IEnumerable<DisponibilidadProducto> catalogo(bool esCombo)
        {
            return repositorioDisponibilidadProducto.catalogo(esCombo);
        }

        /// <summary>
        /// An id of 0 marks a new record and goes to entityAdd; any other id goes to entityUpdate.
        /// Either repository result is cast to int and returned.
        /// </summary>
        public int guardar(DisponibilidadProducto disponibilidadProducto)
        {
            int respuesta = 0;

            if (disponibilidadProducto.idDisponibilidadProducto == 0)
            {
                respuesta = (int)repositorioDisponibilidadProducto.entityAdd(disponibilidadProducto, tipoConexion);
            }
            else
            {
                respuesta = (int)repositorioDisponibilidadProducto.entityUpdate(disponibilidadProducto, tipoConexion);
            }

            return respuesta;
        }
    }
}
