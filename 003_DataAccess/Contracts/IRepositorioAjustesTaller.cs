/*
 * Contract for writing workshop inventory movements when an order is supplied, when its supply is
 * withdrawn, when an order is in the workshop, and for a UsoInterno record.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioAjustesTaller
    {
        int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion);
        int guardarMovimientosOrdenQuitarSurtidoTaller(Orden orden, TipoConexion tipoConexion);
        int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller, TipoConexion tipoConexion);
        int guardarMovimientosEnTaller(UsoInterno usoInterno, TipoConexion tipoConexion);
    }
}
