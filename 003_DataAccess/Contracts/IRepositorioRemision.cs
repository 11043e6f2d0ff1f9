/*
 * Contract for remissions and their delivery flow. A Remision is saved into a RemisionDTO and
 * found again from one; it can be generated, printed, paid, cancelled or re-enabled. Each
 * remission has per-trip FlujoRemision records that are registered, advanced, replicated, read and
 * rolled back. Those records are tied to the products sent on that trip, the amounts split across
 * trips and a paid flag. The contract also covers comments, payment information, current quotes
 * for a client and user assignments per element and trip.
 */
using Common.Controles;
using Common.Entities;
using Common.Facturacion40;
using Common.Listados;
using Common.Objetos;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioRemision
    {
        RemisionDTO guardar(Remision remision, TipoConexion tipoConexion);
        Remision buscar(RemisionDTO remisionDTO, TipoConexion tipoConexion);
        /// <summary>
        /// generarRemision, actualizarNumeroImpresion, cancelar and rehabilitar take no
        /// TipoConexion, unlike most methods here.
        /// </summary>
        int generarRemision(Remision remision, string comentarios);
        void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, int idTipoRemision);
        long cancelar(Remision remision);
        bool pagar(long idRemision, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion);
        IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO, TipoConexion tipoConexion);
        FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion);
        /// <summary>
        /// This overload returns one trip's FlujoRemision and takes a soloLectura flag. The
        /// overload with only idRemision returns a FlujoPedido status instead.
        /// </summary>
        FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, TipoConexion tipoConexion, bool soloLectura);
        FlujoRemision registrarFlujo(Remision remision, bool esEnvio, TipoConexion tipoConexion);
        IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision, TipoConexion tipoConexion);
        FlujoRemision replicarFlujo(FlujoRemision flujoRemision, TipoConexion tipoConexion);
        /// <summary>
        /// Returns the remission's current trip count, which numeroViaje values in the other
        /// methods refer to.
        /// </summary>
        int numeroViajesActual(long idRemision, TipoConexion tipoConexion);
        int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion);
        int cambiarDatos(Remision remision, bool cambiarEnvioExpress, bool envioDomingo, bool vieneDeEnvio, TipoConexion tipoConexion);
        int guardarComentarios(ComentarioRemision comentario, TipoConexion tipoConexion);
        IEnumerable<ComentarioRemision> listaComentarios(long idRemision, Elemento elemento, TipoConexion tipoConexion);
        List<FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// This overload takes the element type and the amounts montoDivision, abono and restante
        /// with the trip's products. The overload below passes only the trip and its products, with
        /// no TipoConexion.
        /// </summary>
        int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento, double montoDivision, double abono, double restante, TipoConexion tipoConexion);
        int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje);
        List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje, TipoConexion tipoConexion);
        /// <summary>
        /// A trip's send flow can be deleted or marked incomplete. eliminarTodoFlujoEnvio takes no
        /// trip number, and its id parameter is named idRemisionTraspaso.
        /// </summary>
        int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion);
        int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion);
        int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento, TipoConexion tipoConexion);
        long rehabilitar(Remision remision);
        int eliminarComentarios(int idComentarioRemision, TipoConexion tipoConexion);
        EstatusVentas obtenerEstatusRemision(long idRemision, long idSucursal, TipoConexion tipoConexion);
        FlujoPedido obtenerFlujoRemision(long idRemision, TipoConexion tipoConexion);
        bool remisionImpresa(long idRemision, TipoConexion tipoConexion);
        InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal, TipoConexion tipoConexion);
        List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente, TipoConexion tipoConexion);
        /// <summary>
        /// Sets or clears the paid flag of one trip, given the element type.
        /// </summary>
        int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado, TipoConexion tipoConexion);
        int asignarElemento(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario, TipoConexion tipoConexion);
        /// <summary>
        /// validarAsignacion returns a string, not a bool, for the element and trip.
        /// </summary>
        string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje, TipoConexion tipoConexion);
        /// <summary>
        /// asignacionesUsuario takes only the user and no connection choice.
        /// </summary>
        List<CardControlSimple> asignacionesUsuario(string usuario);
    }
}
