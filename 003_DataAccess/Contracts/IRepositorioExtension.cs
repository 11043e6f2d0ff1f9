/*
 * Contract for Extension records. The full list takes no connection choice; add, update and remove
 * by id run on a chosen connection.
 */
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioExtension
    {
        IEnumerable<Extension> entityList();
        long entityAdd(Extension extension, TipoConexion tipoConexion);
        long entityUpdate(Extension extension, TipoConexion tipoConexion);
        long entityRemove(int idExtension, TipoConexion tipoConexion);
    }
}
