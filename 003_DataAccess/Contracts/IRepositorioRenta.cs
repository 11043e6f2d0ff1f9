/*
 * Contract for rentals that mirrors parts of the remission contract. It saves a Renta into a
 * RentaDTO and finds it from one, records printing, cancels, pays, and registers or advances a
 * FlujoRemision. Only actualizarNumeroImpresion takes no TipoConexion.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioRenta
    {
        RentaDTO guardar(Renta renta, TipoConexion tipoConexion);
        Renta buscar(RentaDTO rentaDTO, TipoConexion tipoConexion);
        void actualizarNumeroImpresion(long idRenta, string impresora, EstatusVentas estatusRemision);
        long cancelar(Renta renta, TipoConexion tipoConexion);
        FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion);
        bool pagar(long idRenta, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion);
        FlujoRemision registrarFlujo(Renta renta, TipoConexion tipoConexion);
    }
}
