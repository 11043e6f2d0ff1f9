/*
 * Contract for recording a list of warehouse adjustment movements against an element of a given
 * OrigenAjuste. The longer overload adds a trip number and a validarExistente flag.
 */
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioAjustesAlmacen
    {
        int guardarMovimientos(List<AjustesAlmacen> movimientos, long idElemento, OrigenAjuste tipoElemento, string usuarioCreacion, TipoConexion tipoConexion);
        int guardarMovimientos(List<AjustesAlmacen> movimientos, long idElemento, OrigenAjuste tipoElemento, int numeroViaje, bool validarExistente, string usuarioCreacion, TipoConexion tipoConexion);
    }
}
