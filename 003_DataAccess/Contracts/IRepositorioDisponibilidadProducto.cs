/*
 * Contract for product availability records. Add and update run on a chosen connection; the full
 * list and the catalog (with an esCombo flag) take no TipoConexion.
 */
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioDisponibilidadProducto
    {
        IEnumerable<DisponibilidadProducto> entityList();
        IEnumerable<DisponibilidadProducto> catalogo(bool esCombo);
        long entityAdd(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion);
        long entityUpdate(DisponibilidadProducto disponibilidadProducto, TipoConexion tipoConexion);
    }
}
