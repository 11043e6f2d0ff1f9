/*
 * Handles rentals through IRepositorioRenta: saving new ones, loading one with its full client,
 * updating print data, cancelling, paying and recording flow entries. Cancelling is the only
 * multi-step operation. Once the repository cancels the rental, the flow entry is set to CANCELADO
 * and the payment is reversed through PagoModelo.
 */
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class RentaModelo : ModoConexion
    {
        private IRepositorioRenta repositorioRenta;

        public RentaModelo()
        {
            repositorioRenta = new RepositorioRenta();
        }



        public RentaDTO guardar(Renta renta)
        {
            RentaDTO rentaDTO = null;
            // Only a rental with idRenta 0 is saved. Any other id returns null without calling the
            // repository.
            if (renta.idRenta == 0)
                rentaDTO = this.repositorioRenta.guardar(renta, this.tipoConexion);
            return rentaDTO;
        }

        public Renta buscar(RentaDTO rentaDTO)
        {
            Renta renta = this.repositorioRenta.buscar(rentaDTO, this.tipoConexion);
            // The client returned with the rental is replaced by a full record from ClienteModelo,
            // so renta.cliente must be non-null for its id to be read.
            if (renta != null)
            {
                ClienteModelo clienteModelo = new ClienteModelo();
                renta.cliente = clienteModelo.clientePorId(renta.cliente.idCliente);
            }
            return renta;
        }

        public void actualizarNumeroImpresion(long idRenta, string impresora, EstatusVentas estatusRemision)
        {
            repositorioRenta.actualizarNumeroImpresion(idRenta, impresora, estatusRemision);
        }

        public long cancelar(Renta renta,RentaDTO rentaDTO)
        {

            long ejecutado = this.repositorioRenta.cancelar(renta, this.tipoConexion);

            // The flow update and the payment reversal run only after a positive cancel result.
            if (ejecutado > 0)
            {
                FlujoRemision flujoUpd = new FlujoRemision();
                // The flow is keyed by rentaDTO.idRenta, while desPago below uses renta.idRenta,
                // so both objects must describe the same rental.
                flujoUpd.idRemision = rentaDTO.idRenta;
                flujoUpd.motivoCancelacion = renta.motivoCancelacion;
                flujoUpd.estatus = FlujoPedido.CANCELADO;
                this.updateFlujoPedido(flujoUpd);

                PagoModelo pagoModelo = new PagoModelo();
                pagoModelo.desPago(null, renta.idRenta, renta.total, Elemento.RENTA, renta.consecutivo, renta.fechaCreacion);
            }
            return ejecutado;
        }

        private FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision)
        {
            return repositorioRenta.updateFlujoPedido(flujoRemision, this.tipoConexion);
        }

        public bool pagar(long idRenta, string usuarioPago, long sucursalPago, EstatusVentas estatus, Elemento elemento, TipoElemento tipoElemento, bool vieneDeCreditos = false)
        {
            return this.repositorioRenta.pagar(idRenta, usuarioPago,sucursalPago, estatus, this.tipoConexion);
        }

        public FlujoRemision registrarFlujo(Renta renta)
        {
            return repositorioRenta.registrarFlujo(renta,tipoConexion);

        }
    }
}
