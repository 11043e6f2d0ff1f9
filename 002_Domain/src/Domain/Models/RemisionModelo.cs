/*
 * Coordinates the life of a remission on top of a remission repository: saving, numbering,
 * cancelling, reactivating, paying, editing and tracking its delivery trips. Most methods simply
 * forward to the repository with the connection type inherited from ModoConexion. The stateful
 * ones chain side effects in a fixed order: the repository write first, then inventory movements
 * through AjustesAlmacenModelo, then a customer credit entry for type 2 remissions on a Local
 * connection, then incident closing and the invoicing code. On a Libre connection, guardar and
 * generarRemision skip those side effects. Credit entries all go through registrarCredito, which
 * derives the balance change from the remission total.
 */
using Common;
using Common.Cache;
using Common.Catalogs;
using Common.Controles;
using Common.Entities;
using Common.Facturacion40;
using Common.Listados;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Domain.Models
{
    public class RemisionModelo : ModoConexion
    {

        private IRepositorioRemision repositorioRemision;
        /// <summary>
        /// Used only to look up personal keys, which that model always queries on the Local
        /// connection.
        /// </summary>
        private EmpleadoModelo empleadoModelo = new EmpleadoModelo();

        public RemisionModelo()
        {
            repositorioRemision = new RepositorioRemision();
        }

        /// <summary>
        /// Lets a caller fix the connection type before any call, since the side-effect branches
        /// below test it.
        /// </summary>
        public RemisionModelo(TipoConexion tipoConexion)
        {
            this.tipoConexion = tipoConexion;
            repositorioRemision = new RepositorioRemision();
        }

        /// <summary>
        /// Returns the repository's DTO, or null when the save fails, in which case no side effect
        /// runs. Inventory, incidents and the invoicing code follow only for the GUARDAR action on
        /// a non-Libre connection. The credit charge additionally needs a Local connection and type
        /// 2.
        /// </summary>
        public RemisionDTO guardar(Remision remision)
        {
            RemisionDTO remisionDTO = repositorioRemision.guardar(remision, tipoConexion);
            if (remisionDTO != null)
            {
                if (remision.accion == AccionesRemision.GUARDAR && tipoConexion != TipoConexion.Libre)
                {
                    AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                    ajustesAlmacenModelo.guardarMovimientosRemision(remisionDTO, remision.productosRemision, descuentoInventarioFísico: false);
                    if (tipoConexion == TipoConexion.Local && remision.tipo.idTipo == 2)
                    {
                        // The credit comment and the incident text read remision.consecutivo, so
                        // the number assigned by the repository is copied back before they are
                        // built.
                        remision.consecutivo = remisionDTO.consecutivo;
                        registrarCredito(remision, TipoMovimientoFinanciero.Cargo);
                    }
                    procesarIncidencias(remision);
                    // A new invoicing code is generated on every save that reaches this branch,
                    // unlike generarRemision, which keeps an existing one.
                    remision.codigoFactura = guardarCodigoFactura(remision);
                }
            }
            return remisionDTO;
        }

        /// <summary>
        /// Builds a code from R, the branch id without its first four characters, '-', yyMM, the
        /// 7-digit consecutive, '-' and four GUID characters. For example, branch 10010005 with
        /// consecutive 42 gives R0005-{yyMM}0000042-xxxx. Any exception is swallowed, including one
        /// from a branch id shorter than five characters, and the object is returned as far as it
        /// was filled.
        /// </summary>
        private CodigoFactura guardarCodigoFactura(Remision remision)
        {
            CodigoFactura codigoFactura = new CodigoFactura();
            try
            {
                codigoFactura.elemento = TipoElemento.REMISION;
                codigoFactura.idElemento = remision.idRemision;
                StringBuilder codigo = new StringBuilder();
                codigo.Append("R");
                codigo.Append(string.Format("{0}-", remision.sucursal.idSucursal.ToString().Substring(4)));
                codigo.Append(DateTime.Now.ToString("yyMM"));
                codigo.Append(remision.consecutivo.ToString("0000000"));
                // Guid.ToString() uses the dashed format, so characters 9 to 12 are the second
                // group of four hex digits, adding a random suffix to codes that otherwise share
                // branch, month and consecutive.
                codigo.Append("-" + Guid.NewGuid().ToString().Substring(9, 4));
                codigoFactura.codigoFacturacion = codigo.ToString();
                codigoFactura.idSucursal = remision.sucursal.idSucursal;
                codigoFactura.estatus = EstatusCfdi.PENDIENTE;
                CFDIComprobanteModelo cFDIComprobanteModelo = new CFDIComprobanteModelo();
                codigoFactura = cFDIComprobanteModelo.guardarCodigoFactura(codigoFactura);
            }
            catch { }
            return codigoFactura;
        }

        /// <summary>
        /// Each product line linked to a client incident (id above 0) marks that incident PROCESADA
        /// and saves it with its own branch movement entry. Consecutive 42, for example, gives the
        /// comment 'Procesada con la remisión 00042'.
        /// </summary>
        private void procesarIncidencias(Remision remision)
        {
            foreach (ProductoRemision productoRemision in remision.productosRemision)
            {
                if (productoRemision.idIncidenciaCliente > 0)
                {
                    IncidenciaCliente incidenciaCliente = new IncidenciaCliente();
                    incidenciaCliente.idIncidenciaCliente = productoRemision.idIncidenciaCliente;
                    incidenciaCliente.estatus = EstatusIncidenciaCliente.PROCESADA;
                    incidenciaCliente.fechaModificacion = DateTime.Now;
                    incidenciaCliente.usuarioModificacion = UsuarioLoginCache.username;
                    incidenciaCliente.comentarioEstatus = String.Format("Procesada con la remisión {0:00000}", remision.consecutivo);
                    incidenciaCliente.sucursalEstatus = UsuarioLoginCache.sucursalActual;
                    incidenciaCliente.movimientoSucursal = movimientoSucursalInicializar(
                        incidenciaCliente.idIncidenciaCliente,
                        incidenciaCliente.CODIGO_MODELO,
                        "Incidencia Cliente: " + incidenciaCliente.comentarioEstatus);
                    ClienteModelo modelo = new ClienteModelo();
                    modelo.guardarIncidencia(incidenciaCliente);
                }
            }
        }

        /// <summary>
        /// The description is prefixed 'Modificación de '. codigoModelo must parse as an integer,
        /// or Int32.Parse throws.
        /// </summary>
        private MovimientoSucursal movimientoSucursalInicializar(long idEntidad, string codigoModelo, string descripcion)
        {
            MovimientoSucursal movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.A;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.descripcion = "Modificación de " + descripcion;
            movimientoSucursal.codigoModelo = Int32.Parse(codigoModelo);
            movimientoSucursal.idEntidad = idEntidad;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            movimientoSucursal.tipoMovimiento = TipoMovimiento.UPDATE;
            return movimientoSucursal;
        }

        /// <summary>
        /// Appends one movement to the client's credit and stores the new balance. Cargo subtracts
        /// the remission total and Abono adds it: with creditoActual 1000 and total 250, a Cargo
        /// gives montoFinal 750 and an Abono gives 1250. A client with no credit record starts from
        /// a new Credito.
        /// </summary>
        private void registrarCredito(Remision remision, TipoMovimientoFinanciero tipoMovimientoFinanciero, bool vieneDePago = false, bool vieneDeCambioDatos = false, bool esCancelarRemision = false)
        {
            CreditoModelo creditoModelo = new CreditoModelo();
            Credito credito = creditoModelo.buscarSaldoCliente(remision.cliente.idCliente);
            if (credito == null)
            { credito = new Credito(); }
            credito.fechaCreacion = DateTime.Now;
            credito.usuarioCreacion = UsuarioLoginCache.username;
            credito.fechaModificacion = DateTime.Now;
            credito.usuarioModificacion = UsuarioLoginCache.username;
            credito.cliente = new Cliente { idCliente = remision.cliente.idCliente };
            MovimientosCredito movimientosCredito = new MovimientosCredito();
            movimientosCredito.tipo = tipoMovimientoFinanciero;
            movimientosCredito.origen = (vieneDeCambioDatos) ? OrigenMovimientoFinanciero.AJUSTE : OrigenMovimientoFinanciero.REMISION;
            movimientosCredito.fechaOrigen = remision.fechaCreacion;
            movimientosCredito.sucursal = new Sucursal { idSucursal = remision.sucursal.idSucursal };
            movimientosCredito.sucursalProceso = UsuarioLoginCache.sucursalActual;
            movimientosCredito.folio = remision.consecutivo;
            // The comment text is overridden in order: a data change replaces the generation or
            // cancellation text, and vieneDePago replaces both because it is assigned last.
            movimientosCredito.comentarios =
                ((tipoMovimientoFinanciero == TipoMovimientoFinanciero.Cargo) ? "Generación " : "Cancelación ")
                + "de Remisión " + remision.sucursal.abreviatura + "-"
                + remision.consecutivo.ToString("00000");
            // Adjustments are dated now rather than with the remission's creation date.
            if (vieneDeCambioDatos)
            {
                movimientosCredito.comentarios = "Ajuste de remision " + remision.sucursal.abreviatura + "-"
                                                + remision.consecutivo.ToString("00000");
                movimientosCredito.fechaOrigen = DateTime.Now;
            }
            movimientosCredito.referencia = "";
            movimientosCredito.idFormaPago = -1;
            movimientosCredito.idRemision = remision.idRemision;
            if (vieneDePago)
            {
                movimientosCredito.comentarios = "Pago de Remisión  " + remision.sucursal.abreviatura + "-"
                                                            + remision.consecutivo.ToString("00000");
            }
            movimientosCredito.montoInicial = credito.creditoActual;
            movimientosCredito.monto = remision.total * ((tipoMovimientoFinanciero == TipoMovimientoFinanciero.Cargo) ? -1 : 1);
            movimientosCredito.montoFinal = movimientosCredito.montoInicial + movimientosCredito.monto;
            movimientosCredito.fechaCreacion = DateTime.Now;
            movimientosCredito.usuarioCreacion = UsuarioLoginCache.username;
            credito.creditoActual = movimientosCredito.montoFinal;
            // For cancellations and payments, earlier movements of the same remission are
            // re-tagged with the current branch and their ids collected into creditosProcesar.
            // This must read credito.movimientos before the next line replaces it. A null list is
            // treated as empty.
            if (esCancelarRemision || vieneDePago)
            {
                foreach (MovimientosCredito movimiento in credito.movimientos ?? Enumerable.Empty<MovimientosCredito>())
                {
                    if (movimiento.idRemision == movimientosCredito.idRemision)
                        movimiento.sucursalProceso = UsuarioLoginCache.sucursalActual;
                }
                credito.creditosProcesar = (credito.movimientos ?? Enumerable.Empty<MovimientosCredito>()).Where(x => x.idRemision == movimientosCredito.idRemision).Select(x => x.idMovimientoCredito).ToList();
            }
            // Only the new movement is sent for saving; the older movements loaded with the
            // balance are dropped from the object.
            credito.movimientos = new List<MovimientosCredito> { movimientosCredito };
            creditoModelo.guardar(credito, esCancelarRemision);
        }

        /// <summary>
        /// A soloLectura request switches this instance to Libre for good, so later calls on the
        /// same object also use Libre. Returns null when nothing is found. With soloRemision, only
        /// the repository row is returned, without the client or the invoicing code.
        /// </summary>
        public Remision buscar(RemisionDTO remisionDTO)
        {
            if (remisionDTO.soloLectura)
                tipoConexion = TipoConexion.Libre;
            Remision remision = repositorioRemision.buscar(remisionDTO, tipoConexion);
            if (remision != null)
            {
                if (!remisionDTO.soloRemision)
                {
                    ClienteModelo clienteModelo = new ClienteModelo();
                    clienteModelo.tipoConexion = tipoConexion;
                    remision.cliente = clienteModelo.clientePorId(remision.cliente.idCliente);
                    // The invoicing code is looked up only for editable, already numbered
                    // remissions. An id of 0 means none is stored, so one is generated then.
                    if (!remisionDTO.soloLectura && remision.consecutivo > 0)
                    {
                        CFDIComprobanteModelo cFDIComprobanteModelo = new CFDIComprobanteModelo();
                        remision.codigoFactura = cFDIComprobanteModelo.buscarCodigoFactura(TipoElemento.REMISION, remision.idRemision, remision.sucursal.idSucursal);
                        if (remision.codigoFactura.idCodigoFactura == 0)
                        {
                            remision.codigoFactura = guardarCodigoFactura(remision);
                        }
                    }
                }
            }
            return remision;
        }

        /// <summary>
        /// Numbers a saved remission. A consecutive of 0 or less, or a Libre connection, returns
        /// the result with no side effect. Otherwise the same inventory, credit, incident and code
        /// steps as guardar run, but an existing invoicing code is kept.
        /// </summary>
        public int generarRemision(Remision remision)
        {
            // Called without the connection type, unlike most repository calls here.
            int consecutivo = repositorioRemision.generarRemision(remision, remision.comentarios);
            if (consecutivo > 0 && tipoConexion != TipoConexion.Libre)
            {
                remision.consecutivo = consecutivo;
                RemisionDTO remisionDTO = new RemisionDTO { idRemision = remision.idRemision, consecutivo = remision.consecutivo, numeroCotizacion = remision.numeroCotizacion, tipoRemision = remision.tipo };
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosRemision(remisionDTO, remision.productosRemision, descuentoInventarioFísico: false);

                if (tipoConexion == TipoConexion.Local && remision.tipo.idTipo == 2)
                {
                    registrarCredito(remision, TipoMovimientoFinanciero.Cargo);
                }
                procesarIncidencias(remision);
                if (remision.codigoFactura == null)
                {
                    remision.codigoFactura = guardarCodigoFactura(remision);
                }
            }
            return consecutivo;
        }

        public void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, int idTipoRemision = -1)
        {
            repositorioRemision.actualizarNumeroImpresion(idRemision, impresora, estatusRemision, idTipoRemision);
        }

        /// <summary>
        /// Cancels through the repository. For a positive id it then marks the flow CANCELADO and
        /// records inventory movements with the caller's DTO. For type 2 on Local it books an Abono
        /// flagged as cancellation. Finally it calls PagoModelo.desPago with the remission's id,
        /// total, consecutive and creation date.
        /// </summary>
        public long cancelar(Remision remision, RemisionDTO remisionDTO)
        {
            long idRemision = repositorioRemision.cancelar(remision);
            if (idRemision > 0)
            {
                FlujoRemision flujoRemision = new FlujoRemision();
                // The flow uses remisionDTO.idRemision while the repository cancel used the
                // remision object, so both must refer to the same remission.
                flujoRemision.idRemision = remisionDTO.idRemision;
                flujoRemision.motivoCancelacion = remision.motivoCancelacion;
                flujoRemision.estatus = FlujoPedido.CANCELADO;
                updateFlujoPedido(flujoRemision);
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosRemision(remisionDTO, remision.productosRemision, descuentoInventarioFísico: false);
                if (tipoConexion == TipoConexion.Local && remision.tipo.idTipo == 2)
                {
                    // The DTO's consecutive is copied first so the credit comment shows the right
                    // number.
                    remision.consecutivo = remisionDTO.consecutivo;
                    registrarCredito(remision, TipoMovimientoFinanciero.Abono, esCancelarRemision: true);
                }

                PagoModelo pagoModelo = new PagoModelo();
                pagoModelo.desPago(null, remision.idRemision, remision.total, Elemento.REMISION, remision.consecutivo, remision.fechaCreacion);
            }
            return idRemision;
        }

        /// <summary>
        /// After a successful repository update, a credit Abono is registered only when all of
        /// these hold: estatus is PAGADO, elemento is a remission, transfer or template,
        /// tipoElemento is TRASPASO, and vieneDeCreditos is false.
        /// </summary>
        public bool pagar(long idRemision, string usuarioPago, long sucursalPago, EstatusVentas estatus, Elemento elemento, TipoElemento tipoElemento, bool vieneDeCreditos = false)
        {
            bool respuesta = repositorioRemision.pagar(idRemision, usuarioPago, sucursalPago, estatus, tipoConexion);
            if (respuesta && (elemento == Elemento.REMISION || elemento == Elemento.TRASPASO || elemento == Elemento.PLANTILLA) && tipoElemento == TipoElemento.TRASPASO && estatus == EstatusVentas.PAGADO && !vieneDeCreditos)
            {

                // Reloads the full remission to get its client, total, branch and consecutive for
                // the credit movement.
                Remision remision = buscar(new RemisionDTO { idRemision = idRemision });
                if (remision != null)
                {
                    // The positional true is vieneDePago, so the comment reads 'Pago de Remisión'
                    // and earlier movements of this remission are collected for processing.
                    registrarCredito(remision, TipoMovimientoFinanciero.Abono, true);
                }
            }

            return respuesta;
        }

        public IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO)
        {
            return repositorioRemision.listaPresupuestosRemisiones(remisionDTO, tipoConexion);
        }

        /// <summary>
        /// Updates the flow on the current connection. Only NO_ENTREGADO also records inventory
        /// movements for the trip's products, sent as a GUARDADO DTO. consecutivo and tipoRemision
        /// default to 0 and null when the caller omits them.
        /// </summary>
        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, int consecutivo = 0, CatalogoTipoRemision tipoRemision = null)
        {
            FlujoRemision flujoPedidoData = repositorioRemision.updateFlujoPedido(flujoRemision, tipoConexion);
            if (flujoRemision.estatus == FlujoPedido.NO_ENTREGADO)
            {
                AjustesAlmacenModelo ajustesAlmacenModeloIncompleto = new AjustesAlmacenModelo();
                ajustesAlmacenModeloIncompleto.guardarMovimientosRemisionNoEntregado(new RemisionDTO
                {
                    idRemision = flujoRemision.idRemision,
                    estatus = EstatusVentas.GUARDADO,
                    consecutivo = consecutivo,
                    tipoRemision = tipoRemision
                }, flujoRemision.productosViaje, true);
            }
            return flujoPedidoData;
        }

        public FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, bool soloLectura)
        {
            return repositorioRemision.obtenerFlujoRemision(idRemision, numeroViaje, tipoConexion, soloLectura);
        }

        public FlujoRemision registrarFlujo(Remision remision, bool esEnvio)
        {
            return repositorioRemision.registrarFlujo(remision, esEnvio, tipoConexion);
        }

        public IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision)
        {
            return repositorioRemision.conceptosFacturarRemision(idRemision, tipoConexion);
        }

        public FlujoRemision replicarFlujo(FlujoRemision flujoRemision)
        {
            return repositorioRemision.replicarFlujo(flujoRemision, tipoConexion);
        }

        public int numeroViajesActual(long idRemision)
        {
            return repositorioRemision.numeroViajesActual(idRemision, tipoConexion);
        }

        public int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje)
        {
            return repositorioRemision.regresarFlujoRemisiones(idRemision, estatus, numeroViaje, tipoConexion);
        }

        /// <summary>
        /// After a successful change it writes an audit entry and re-records inventory with
        /// descuentoInventarioFísico set to true. For type 2 remissions it also books the total
        /// difference as credit, on any connection type.
        /// </summary>
        public int cambiarDatos(Remision remision, string cambiosRealizados, bool cambiarEnvioExpress, bool envioDomingo, bool vieneDeEnvio, double totalAnterior)
        {
            int respuesta = repositorioRemision.cambiarDatos(remision, cambiarEnvioExpress, envioDomingo, vieneDeEnvio, tipoConexion);
            if (respuesta > 0)
            {
                AuditoriaModelo auditoriaModelo = new AuditoriaModelo();
                auditoriaModelo.guardar(null, "Cambio de datos de remisión AJUSTES:" + cambiosRealizados + ".", "");
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosRemision(new RemisionDTO { idRemision = remision.idRemision, estatus = EstatusVentas.GUARDADO, consecutivo = remision.consecutivo, tipoRemision = remision.tipo }, remision.productosRemision, descuentoInventarioFísico: true);
                // totalActual is the old total minus the new one. Going from 500 to 650 gives
                // -150, booked as a 150 Cargo; going from 500 to 400 gives 100, booked as a 100
                // Abono. Zero means no credit movement.
                double totalActual = totalAnterior - remision.total;
                if (remision.tipo.idTipo == 2 && (totalAnterior != remision.total && totalActual != 0))
                {
                    // remision.total is overwritten with the absolute difference because
                    // registrarCredito uses the total as the amount. The caller's object keeps
                    // this value afterwards.
                    remision.total = Math.Abs(totalActual);
                    registrarCredito(
                        remision,
                        (totalActual < 0) ? TipoMovimientoFinanciero.Cargo : TipoMovimientoFinanciero.Abono,
                        vieneDeCambioDatos: true);
                }
            }
            return respuesta;
        }

        public int guardarComentarios(Common.Entities.ComentarioRemision comentario)
        {
            return repositorioRemision.guardarComentarios(comentario, tipoConexion);
        }

        public IEnumerable<Common.Entities.ComentarioRemision> listaComentarios(long idRemision, Common.ValueObjects.Elemento elemento)
        {
            return repositorioRemision.listaComentarios(idRemision, elemento, tipoConexion);
        }

        public List<Common.Entities.FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal)
        {
            return repositorioRemision.obtenerFlujosRemision(idRemision, idSucursal, tipoConexion);
        }

        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento, double montoDivision, double abono, double restante)
        {
            return repositorioRemision.guardarProductosEnvioRemision(idRemision, numeroViaje, productosViaje, tipoElemento, montoDivision, abono, restante, tipoConexion);
        }

        /// <summary>
        /// This overload passes neither a connection type nor the trip totals.
        /// </summary>
        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje)
        {
            return repositorioRemision.guardarProductosEnvioRemision(idRemision, numeroViaje, productosViaje);
        }

        public List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje)
        {
            return repositorioRemision.productosEnvioTotales(idRemision, numeroViaje, tipoConexion);
        }

        public int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento)
        {
            return repositorioRemision.eliminarFlujoEnvio(idRemision, numeroViaje, tipoElemento, tipoConexion);
        }

        /// <summary>
        /// Delegates to EmpleadoModelo, which always uses the Local connection for this lookup.
        /// </summary>
        public String obtenerBuscarClavePersonal(string clavePersonal)
        {
            return empleadoModelo.obtenerBuscarClavePersonal(clavePersonal);
        }

        public int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento)
        {
            return repositorioRemision.marcarIncompletoFlujoEnvio(idRemision, numeroViaje, tipoElemento, tipoConexion);
        }

        public int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento)
        {
            return repositorioRemision.eliminarTodoFlujoEnvio(idRemisionTraspaso, tipoElemento, tipoConexion);
        }

        /// <summary>
        /// Reactivates a remission. For a positive id it records inventory with vieneDeRehabilitar
        /// set, and for type 2 on Local it charges the total to the client's credit again as a
        /// Cargo.
        /// </summary>
        public long rehabilitar(Remision remision)
        {
            long idRemision = repositorioRemision.rehabilitar(remision);
            if (idRemision > 0)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                RemisionDTO remisionDTO = new RemisionDTO { idRemision = remision.idRemision, vieneDeRehabilitar = true, tipoRemision = remision.tipo, consecutivo = remision.consecutivo };
                ajustesAlmacenModelo.guardarMovimientosRemision(remisionDTO, remision.productosRemision, descuentoInventarioFísico: false);
                if (tipoConexion == TipoConexion.Local && remision.tipo.idTipo == 2)
                {
                    remision.consecutivo = remisionDTO.consecutivo;
                    registrarCredito(remision, TipoMovimientoFinanciero.Cargo);
                }
            }
            return idRemision;
        }

        public int eliminarComentarios(int idComentarioRemision)
        {
            return repositorioRemision.eliminarComentarios(idComentarioRemision, tipoConexion);
        }

        public EstatusVentas obtenerEstatusRemision(long idRemision, long idSucursal)
        {
            return repositorioRemision.obtenerEstatusRemision(idRemision, idSucursal, tipoConexion);
        }

        public FlujoPedido obtenerFlujoRemision(long idRemision)
        {
            return repositorioRemision.obtenerFlujoRemision(idRemision, tipoConexion);
        }

        public bool remisionImpresa(long idRemision)
        {
            return repositorioRemision.remisionImpresa(idRemision, tipoConexion);
        }

        /// <summary>
        /// When the remission is paid, sucursalPago arrives as a branch id in text. It is trimmed,
        /// parsed with long.Parse and replaced by that branch's description; non-numeric text makes
        /// long.Parse throw.
        /// </summary>
        public InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal)
        {
            InformacionPagoDTO informacionPagoDTO = repositorioRemision.obtenerInformacionPago(idRemision, idSucursal, tipoConexion);
            if (informacionPagoDTO != null && informacionPagoDTO.pagado && informacionPagoDTO.sucursalPago.Trim().Length > 0)
            {
                informacionPagoDTO.sucursalPago = new SucursalModelo().sucursalPorId(long.Parse(informacionPagoDTO.sucursalPago.Trim())).descripcion;
            }
            return informacionPagoDTO;
        }

        public List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente)
        {
            return repositorioRemision.buscarCotizacionesVigentes(idCliente, tipoConexion);
        }

        public int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado)
        {
            return repositorioRemision.pagarNoPagarViaje(idRemisionTraspaso, numeroViaje, tipoElemento, pagado, tipoConexion);
        }

        /// <summary>
        /// Forwards to the repository's asignarElemento for the given element type.
        /// </summary>
        public int asignarRemision(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario)
        {
            return repositorioRemision.asignarElemento(tipoElemento, idElemento, numeroViaje, usuario, tipoConexion);
        }

        public string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje)
        {
            return repositorioRemision.validarAsignacion(tipoElemento, idElemento, numeroViaje, tipoConexion);
        }

        /// <summary>
        /// Called without the connection type.
        /// </summary>
        public List<CardControlSimple> asignacionesUsuario(string usuario)
        {
            return repositorioRemision.asignacionesUsuario(usuario);
        }
    }
}
