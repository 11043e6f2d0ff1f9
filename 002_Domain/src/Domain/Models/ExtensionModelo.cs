/*
 * Catalog maintenance for Extension entries. It lists them all, saves by insert when idExtension
 * is 0 or by update otherwise, and removes one by id, passing the model's tipoConexion on each
 * write.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class ExtensionModelo : ModoConexion
    {
        IRepositorioExtension repositorioExtension;

        public ExtensionModelo()
        {
            repositorioExtension = new RepositorioExtension();
        }

        public IEnumerable<Extension> catalogo()
        {
            // The listing passes no connection type, unlike guardar and eliminar.
            return repositorioExtension.entityList();
        }

        public long guardar(Extension extension)
        {
            long ejecutado = 0;

            if (extension.idExtension == 0)
            {
                ejecutado = repositorioExtension.entityAdd(extension, this.tipoConexion);
            }
            else
            {
                ejecutado = repositorioExtension.entityUpdate(extension, this.tipoConexion);
            }
            return ejecutado;
        }

        public long eliminar(int idExtension)
        {
            return repositorioExtension.entityRemove(idExtension, tipoConexion);
        }
    }
}
