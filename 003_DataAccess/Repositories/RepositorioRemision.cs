/*
 * Stores and reads branch remissions and quotations in MySQL through Dapper, along with their
 * products, comments, payment state and the delivery trips each remission goes through, including
 * each trip's products and amounts. All SQL text comes from one shared ConsultaRemisionSucursal,
 * whose builder methods take flags that pick a query variant. Each method gets its connection from
 * Conexion.obtenerConexion for the given or a fixed TipoConexion and disposes it before returning.
 * Multi-step writes run in one MySqlTransaction, so disposing it without Commit rolls everything
 * back. Trip writes read the trip back through the private flujos helper, and the current user,
 * branch and machine come from UsuarioLoginCache and Environment.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Controles;
using Common.Entities;
using Common.Facturacion40;
using Common.Listados;
using Common.Objetos;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioRemision : IRepositorioRemision
    {
        /// <summary>
        /// Builds the SQL text for every call in this repository; each builder result becomes the
        /// command string through ToString, and boolean or enum arguments select between variants
        /// of the same statement.
        /// </summary>
        private readonly ConsultaRemisionSucursal consultaRemision = new ConsultaRemisionSucursal();

        /// <summary>
        /// Guarda la remisión (o la cotización) con el siguiente consecutivo (o número de cotización) de su sucursal, y sus productos.
        /// </summary>
        public RemisionDTO guardar(Remision remision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // A quote and a remission draw from different sequences of the same branch.
                    // GUARDAR_COTIZACION fills numeroCotizacion, and any other action fills
                    // consecutivo. The other number keeps whatever value the entity already had.
                    bool esCotizacion = remision.accion == AccionesRemision.GUARDAR_COTIZACION;
                    // The next number is read on the same connection and transaction as the insert
                    // that uses it; remision.sucursal must not be null.
                    int siguiente = conexion.ExecuteScalar<int>(consultaRemision.siguienteConsecutivo(esCotizacion).ToString(), new { remision.sucursal.idSucursal }, transaccion);
                    if (esCotizacion)
                    {
                        remision.numeroCotizacion = siguiente;
                    }
                    else
                    {
                        remision.consecutivo = siguiente;
                    }
                    conexion.Execute(consultaRemision.guardarRemision().ToString(), parametros(remision, remision.sucursal.idSucursal), transaccion);
                    // The new id must be read right after the insert and before guardarProductos,
                    // because every product row is bound to remision.idRemision.
                    remision.idRemision = conexion.ultimoId<long>(transaccion);
                    guardarProductos(conexion, transaccion, remision);
                    // Commit happens only after all products are inserted; an exception before it
                    // leaves the transaction to be rolled back when the using block disposes it.
                    transaccion.Commit();
                }
                // The returned DTO carries the generated id and number plus the type, status and
                // action exactly as they were passed in.
                return new RemisionDTO { idRemision = remision.idRemision, numeroCotizacion = remision.numeroCotizacion, consecutivo = remision.consecutivo, tipoRemision = remision.tipo, estatus = remision.estatus, accion = remision.accion };
            }
        }

        /// <summary>
        /// Binds every readable property of the remission and adds the flat ids of its nested tipo,
        /// cliente and domicilio, which Dapper cannot bind as objects. Those three must be
        /// non-null, or building the anonymous object throws NullReferenceException. idSucursal is
        /// passed separately by the caller.
        /// </summary>
        private DynamicParameters parametros(Remision remision, long idSucursal)
        {
            DynamicParameters parametros = new DynamicParameters(remision);
            parametros.AddDynamicParams(new { remision.tipo.idTipo, remision.cliente.idCliente, remision.domicilio.idDomicilio, idSucursal });
            return parametros;
        }

        /// <summary>
        /// Inserts one row per product with the false variant of guardarProductosRemision, adding
        /// idRemision to each product's own properties. The remission id must already be set, and
        /// an empty list inserts nothing. It runs in the caller's transaction and never commits.
        /// </summary>
        private void guardarProductos(MySqlConnection conexion, MySqlTransaction transaccion, Remision remision)
        {
            foreach (ProductoRemision productoRemision in remision.productosRemision)
            {
                DynamicParameters parametrosProducto = new DynamicParameters(productoRemision);
                parametrosProducto.Add("idRemision", remision.idRemision);
                conexion.Execute(consultaRemision.guardarProductosRemision(false).ToString(), parametrosProducto, transaccion);
            }
        }

        public Remision buscar(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Dapper splits each row at the listed columns, so the query must return idTipo,
                // idCliente and idDomicilio, then idSucursal twice: the first starts sucursal and
                // the second starts sucursalPago. The idSucursal parameter is the logged-in branch
                // only when idRemision is 0, meaning the lookup goes by consecutivo or
                // numeroCotizacion, which guardar numbers per branch. For example, idRemision 0
                // with consecutivo 57 sends the current branch id, while idRemision 12 sends 0.
                Remision remision = conexion.Query<Remision, CatalogoTipoRemision, Cliente, Domicilio, Sucursal, Sucursal, Remision>(consultaRemision.buscarRemision(remisionDTO).ToString(),
                    (encontrada, tipo, cliente, domicilio, sucursal, sucursalPago) =>
                    {
                        encontrada.tipo = tipo;
                        encontrada.cliente = cliente;
                        encontrada.domicilio = domicilio;
                        encontrada.sucursal = sucursal;
                        encontrada.sucursalPago = sucursalPago;
                        return encontrada;
                    },
                    new { remisionDTO.idRemision, remisionDTO.consecutivo, remisionDTO.numeroCotizacion, idSucursal = remisionDTO.idRemision == 0 ? UsuarioLoginCache.sucursalActual.idSucursal : 0 },
                    splitOn: "idTipo,idCliente,idDomicilio,idSucursal,idSucursal").FirstOrDefault();
                // No match returns null to the caller; products are read only for a found
                // remission, on the same connection, by its idRemision.
                if (remision != null)
                {
                    remision.productosRemision = conexion.Query<ProductoRemision>(consultaRemision.buscarProductosRemision().ToString(), new { remision.idRemision }).ToList();
                }
                return remision;
            }
        }

        /// <summary>
        /// Hace remisión la cotización: le da el siguiente consecutivo de su sucursal.
        /// </summary>
        public int generarRemision(Remision remision, string comentarios)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // Uses the remission sequence (flag false), not the quote sequence, of the
                    // quote's own branch.
                    int consecutivo = conexion.ExecuteScalar<int>(consultaRemision.siguienteConsecutivo(false).ToString(), new { remision.sucursal.idSucursal }, transaccion);
                    int ejecutado = conexion.Execute(consultaRemision.generarRemision().ToString(), new { remision.idRemision, consecutivo, estatus = EstatusVentas.GUARDADO, comentarios }, transaccion);
                    transaccion.Commit();
                    // 0 means no row was updated; the transaction is committed either way, and the
                    // number read is then simply not returned.
                    return ejecutado > 0 ? consecutivo : 0;
                }
            }
        }

        public void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, int idTipoRemision)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                // An idTipoRemision of -1 selects the variant without the type; any other value is
                // also bound as idTipo. The IMPRESO and GUARDADO flow statuses, the logged-in user
                // and the machine name are all bound to the query.
                conexion.Execute(consultaRemision.actualizarNumeroImpresion(idTipoRemision != -1).ToString(), new
                {
                    idRemision, impresora, estatus = estatusRemision, idTipo = idTipoRemision, estatusFlujo = FlujoPedido.IMPRESO, estatusGuardado = FlujoPedido.GUARDADO,
                    usuario = UsuarioLoginCache.username, maquina = Environment.MachineName
                });
            }
        }

        public bool remisionImpresa(long idRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // A missing row reads as false.
                return conexion.QueryFirstOrDefault<bool>(consultaRemision.remisionImpresa().ToString(), new { idRemision });
            }
        }

        public long cancelar(Remision remision)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                int ejecutado = conexion.Execute(consultaRemision.cancelarRehabilitarRemision(false).ToString(),
                    new { remision.idRemision, estatusCancelado = EstatusVentas.CANCELADO, remision.motivoCancelacion, usuarioCancelacion = UsuarioLoginCache.username });
                // Returns the remission id when a row changed and 0 otherwise; the cancelling user
                // comes from the login cache.
                return ejecutado > 0 ? remision.idRemision : 0;
            }
        }

        /// <summary>
        /// Quita la cancelación de la remisión, y de sus viajes.
        /// </summary>
        public long rehabilitar(Remision remision)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                int ejecutado = conexion.Execute(consultaRemision.cancelarRehabilitarRemision(true).ToString(),
                    new { remision.idRemision, estatus = EstatusVentas.GUARDADO, estatusCancelado = EstatusVentas.CANCELADO });
                // Trips are moved back only if the remission itself was restored. numeroViaje is
                // left at 0, which updateFlujoPedido treats as every trip. That update runs on its
                // own connection, separately from this one.
                if (ejecutado > 0)
                {
                    updateFlujoPedido(new FlujoRemision { idRemision = remision.idRemision, estatus = FlujoPedido.GUARDADO }, TipoConexion.Local);
                }
                return ejecutado > 0 ? remision.idRemision : 0;
            }
        }

        public bool pagar(long idRemision, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // pagado is derived from the status: PAGADO writes true and any other status
                // writes false, with the paying user and branch bound in both cases. The method
                // returns whether any row changed.
                return conexion.Execute(consultaRemision.pagarRemision().ToString(),
                    new { idRemision, pagado = estatus == EstatusVentas.PAGADO, usuarioPago, sucursalPago, estatus }) > 0;
            }
        }

        /// <summary>
        /// Cambia los datos de la remisión y, si el cambio no viene del envío, sus productos.
        /// </summary>
        public int cambiarDatos(Remision remision, bool cambiarEnvioExpress, bool envioDomingo, bool vieneDeEnvio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    int ejecutado = conexion.Execute(consultaRemision.cambiarDatos(cambiarEnvioExpress, envioDomingo).ToString(), parametros(remision, remision.sucursal.idSucursal), transaccion);
                    // Products are rewritten only when the update touched a row and the change
                    // does not come from the shipment side. The true variant runs with only
                    // idRemision, then every product in the list is inserted again, all inside the
                    // same transaction.
                    if (ejecutado > 0 && !vieneDeEnvio)
                    {
                        conexion.Execute(consultaRemision.guardarProductosRemision(true).ToString(), new { remision.idRemision }, transaccion);
                        guardarProductos(conexion, transaccion, remision);
                    }
                    transaccion.Commit();
                    // Returns the row count of the data update alone, not of the product writes.
                    return ejecutado;
                }
            }
        }

        public int guardarComentarios(ComentarioRemision comentario, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The connection is opened explicitly so the insert and ultimoId share one open
                // connection; otherwise Dapper opens and closes a closed connection around each
                // call.
                conexion.Open();
                if (conexion.Execute(consultaRemision.comentariosRemision(AccionesEntidad.Add).ToString(), comentario) > 0)
                {
                    comentario.idComentarioRemision = conexion.ultimoId<int>();
                }
                // When nothing was inserted, the comment keeps whatever idComentarioRemision it
                // arrived with.
                return comentario.idComentarioRemision;
            }
        }

        public IEnumerable<ComentarioRemision> listaComentarios(long idRemision, Elemento elemento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Both the remission id and the Elemento value are bound, and the rows are
                // materialized before the connection closes.
                return conexion.Query<ComentarioRemision>(consultaRemision.comentariosRemision(AccionesEntidad.List).ToString(), new { idRemision, elemento }).ToList();
            }
        }

        public int eliminarComentarios(int idComentarioRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaRemision.comentariosRemision(AccionesEntidad.Remove).ToString(), new { idComentarioRemision });
            }
        }

        public EstatusVentas obtenerEstatusRemision(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // With no matching row, QueryFirstOrDefault returns the enum's default zero value
                // rather than throwing.
                return conexion.QueryFirstOrDefault<EstatusVentas>(consultaRemision.estatusRemision(false).ToString(), new { idRemision, idSucursal });
            }
        }

        public InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Same query builder as obtenerEstatusRemision with the flag set to true, mapped
                // to payment data; returns null when no row matches.
                return conexion.QueryFirstOrDefault<InformacionPagoDTO>(consultaRemision.estatusRemision(true).ToString(), new { idRemision, idSucursal });
            }
        }

        /// <summary>
        /// Pasa el viaje (o, con numeroViaje en 0, todos los viajes) de la remisión al estatus del flujo, con los datos de ese estatus.
        /// </summary>
        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // A null chofer, checador or camion is sent as -1 instead of a null parameter. The
                // fields of every status are bound, and flujoRemision.estatus selects which
                // statement variant runs.
                conexion.Execute(consultaRemision.actualizarFlujoRemision(flujoRemision.estatus).ToString(), new
                {
                    flujoRemision.idRemision, flujoRemision.numeroViaje, flujoRemision.estatus, usuario = UsuarioLoginCache.username, maquina = Environment.MachineName,
                    chofer = flujoRemision.chofer?.idEmpleado ?? -1, checador = flujoRemision.checador?.idEmpleado ?? -1, idCamion = flujoRemision.camion?.idCamion ?? -1,
                    flujoRemision.costoViaje, flujoRemision.observacionSalida, flujoRemision.kmInicial, flujoRemision.observacionEntrega, flujoRemision.kmFinal,
                    flujoRemision.llegadaCliente, flujoRemision.salidaCliente, flujoRemision.motivoCancelacion, flujoRemision.idSucursalFrente, flujoRemision.observacionNoEntregado
                });
            }
            // After the write, the trip is read back on a fresh connection with no branch filter;
            // with numeroViaje 0, only the first row returned comes back.
            return flujos(flujoRemision.idRemision, flujoRemision.numeroViaje, 0, tipoConexion).FirstOrDefault();
        }

        private List<FlujoRemision> flujos(long idRemision, int numeroViaje, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // An idSucursal above 0 selects the branch-filtered variant. splitOn must match
                // the column order: the first idEmpleado starts chofer, the second starts
                // checador, and idCamion starts camion.
                return conexion.Query<FlujoRemision, Empleado, Empleado, Camion, FlujoRemision>(consultaRemision.obtenerFlujoRemision(idSucursal > 0).ToString(),
                    (flujo, chofer, checador, camion) => { flujo.chofer = chofer; flujo.checador = checador; flujo.camion = camion; return flujo; },
                    new { idRemision, numeroViaje, idSucursal }, splitOn: "idEmpleado,idEmpleado,idCamion").ToList();
            }
        }

        /// <summary>
        /// Primer viaje de la remisión: guardado para enviarse o, si no es envío, ya con el cliente que se la lleva.
        /// </summary>
        public FlujoRemision registrarFlujo(Remision remision, bool esEnvio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The trip is saved as GUARDADO, with tipoViaje ENVIO or CLIENTE and the remission
                // total as its original amount. No trip number is bound, and the reads below look
                // it up as trip 1.
                conexion.Execute(consultaRemision.registrarFlujo().ToString(),
                    new { remision.idRemision, estatus = FlujoPedido.GUARDADO, tipoViaje = esEnvio ? "ENVIO" : "CLIENTE", montoOriginal = remision.total });
            }
            if (!esEnvio)
            {
                // A non-shipment moves straight on to CLIENTE on trip 1, and updateFlujoPedido
                // returns the reloaded trip.
                return updateFlujoPedido(new FlujoRemision { idRemision = remision.idRemision, numeroViaje = 1, estatus = FlujoPedido.CLIENTE }, tipoConexion);
            }
            return flujos(remision.idRemision, 1, 0, tipoConexion).FirstOrDefault();
        }

        public FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, TipoConexion tipoConexion, bool soloLectura)
        {
            // soloLectura swaps the connection type for TipoConexion.Libre on both reads.
            FlujoRemision flujo = flujos(idRemision, numeroViaje, 0, soloLectura ? TipoConexion.Libre : tipoConexion).FirstOrDefault();
            if (flujo != null)
            {
                using (MySqlConnection conexion = Conexion.obtenerConexion(soloLectura ? TipoConexion.Libre : tipoConexion))
                {
                    // Products are loaded for the trip number of the row found, not for the
                    // argument, so an argument of 0 gets the products of whichever trip came
                    // first.
                    flujo.productosViaje = conexion.Query<ProductoEnvio>(consultaRemision.productosViaje(AccionesEntidad.List, false).ToString(),
                        new { idElemento = idRemision, tipoElemento = TipoElemento.REMISION, flujo.numeroViaje }).ToList();
                }
            }
            return flujo;
        }

        public FlujoPedido obtenerFlujoRemision(long idRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Reading the value as nullable lets a missing row become NINGUNO instead of the
                // enum's zero value.
                return conexion.QueryFirstOrDefault<FlujoPedido?>(consultaRemision.estatusFlujo(false).ToString(), new { idRemision }) ?? FlujoPedido.NINGUNO;
            }
        }

        public List<FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            // Passes numeroViaje 0 together with the branch id, so flujos uses its branch-filtered
            // variant.
            return flujos(idRemision, 0, idSucursal, tipoConexion);
        }

        /// <summary>
        /// Nuevo viaje de la remisión (flujoRemision.numeroViaje), como el primero y guardado.
        /// </summary>
        public FlujoRemision replicarFlujo(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The new trip starts as GUARDADO with esFaltante passed through; its number comes
                // from the caller rather than from a sequence, and the row is then read back.
                conexion.Execute(consultaRemision.replicarFlujo().ToString(),
                    new { flujoRemision.idRemision, flujoRemision.numeroViaje, estatus = FlujoPedido.GUARDADO, flujoRemision.esFaltante });
            }
            return flujos(flujoRemision.idRemision, flujoRemision.numeroViaje, 0, tipoConexion).FirstOrDefault();
        }

        public int numeroViajesActual(long idRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The true variant of the flow-status query is read as a single integer.
                return conexion.ExecuteScalar<int>(consultaRemision.estatusFlujo(true).ToString(), new { idRemision });
            }
        }

        public int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Status and trip number are bound together; the return value is the affected row
                // count.
                return conexion.Execute(consultaRemision.regresarFlujo().ToString(), new { idRemision, estatus, numeroViaje });
            }
        }

        /// <summary>
        /// Deja los productos del viaje (los que tenía se reemplazan) y lo que al viaje le toca del monto, lo abonado y lo que resta.
        /// </summary>
        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento, double montoDivision, double abono, double restante, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // Products and the trip's share of the amount, the payment and the remainder
                    // are written in one transaction, so either both are saved or neither is. The
                    // return value is the number of products in the list.
                    int guardados = guardarProductosViaje(conexion, transaccion, idRemision, numeroViaje, productosViaje, tipoElemento);
                    conexion.Execute(consultaRemision.montosViaje(tipoElemento).ToString(), new { idElemento = idRemision, numeroViaje, montoDivision, abono, restante }, transaccion);
                    transaccion.Commit();
                    return guardados;
                }
            }
        }

        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // Same product replacement for a remission trip on the local connection,
                    // leaving the trip amounts unchanged.
                    int guardados = guardarProductosViaje(conexion, transaccion, idRemision, numeroViaje, productosViaje, TipoElemento.REMISION);
                    transaccion.Commit();
                    return guardados;
                }
            }
        }

        private int guardarProductosViaje(MySqlConnection conexion, MySqlTransaction transaccion, long idElemento, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento)
        {
            // The trip's existing products are removed first (false limits it to this trip), then
            // each product is inserted with the element id, type and trip number added to its own
            // properties.
            conexion.Execute(consultaRemision.productosViaje(AccionesEntidad.Remove, false).ToString(), new { idElemento, tipoElemento, numeroViaje }, transaccion);
            foreach (ProductoEnvio productoEnvio in productosViaje)
            {
                DynamicParameters parametrosProducto = new DynamicParameters(productoEnvio);
                parametrosProducto.AddDynamicParams(new { idElemento, tipoElemento, numeroViaje });
                conexion.Execute(consultaRemision.productosViaje(AccionesEntidad.Add, false).ToString(), parametrosProducto, transaccion);
            }
            // Returns the list's count, not the rows affected; an empty list just clears the trip
            // and returns 0.
            return productosViaje.Count;
        }

        public List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Query<ProductoEnvio>(consultaRemision.productosEnvioTotales().ToString(), new { idElemento = idRemision, tipoElemento = TipoElemento.REMISION, numeroViaje }).ToList();
            }
        }

        public int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            // Removes one trip of the element together with its products.
            return eliminarViajes(idRemision, numeroViaje, tipoElemento, false, tipoConexion);
        }

        public int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            // numeroViaje 0 with the all-trips flag removes every trip of the element and their
            // products.
            return eliminarViajes(idRemisionTraspaso, 0, tipoElemento, true, tipoConexion);
        }

        private int eliminarViajes(long idElemento, int numeroViaje, TipoElemento tipoElemento, bool todosLosViajes, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // Products are deleted first, then the trips, inside one transaction; the
                    // return value counts only the trips deleted.
                    conexion.Execute(consultaRemision.productosViaje(AccionesEntidad.Remove, todosLosViajes).ToString(), new { idElemento, tipoElemento, numeroViaje }, transaccion);
                    int eliminados = conexion.Execute(consultaRemision.eliminarViajes(tipoElemento, todosLosViajes).ToString(), new { idElemento, numeroViaje }, transaccion);
                    transaccion.Commit();
                    return eliminados;
                }
            }
        }

        public int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The element id and trip number select the trip; the return value is the affected
                // row count.
                return conexion.Execute(consultaRemision.viajeIncompleto(tipoElemento).ToString(), new { idElemento = idRemision, numeroViaje });
            }
        }

        public int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // pagado is written as given, so the same call marks a trip either paid or unpaid.
                return conexion.Execute(consultaRemision.pagarViaje(tipoElemento).ToString(), new { idElemento = idRemisionTraspaso, numeroViaje, pagado });
            }
        }

        public int asignarElemento(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The true variant writes the assignment to the user, and validarAsignacion reads
                // it back with the false variant.
                return conexion.Execute(consultaRemision.asignacionViaje(tipoElemento, true).ToString(), new { idElemento, numeroViaje, usuario });
            }
        }

        /// <summary>
        /// Usuario al que está asignado el viaje ("" sin asignar; null si no existe el viaje).
        /// </summary>
        public string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.ExecuteScalar<string>(consultaRemision.asignacionViaje(tipoElemento, false).ToString(), new { idElemento, numeroViaje });
            }
        }

        /// <summary>
        /// Una tarjeta por viaje (de remisión o de traspaso) asignado al usuario que aún no se entrega ni se cancela.
        /// </summary>
        public List<CardControlSimple> asignacionesUsuario(string usuario)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                // The untyped query yields Dapper rows, which are read as dictionaries by column
                // name. consecutivo and chofer must come back as text, fecha as a date, and
                // estatus as a number that is converted to its FlujoPedido name for the card.
                // ENTREGADO and CANCELADO are bound to the query as parameters.
                return conexion.Query(consultaRemision.asignacionesUsuario().ToString(), new { usuario, entregado = FlujoPedido.ENTREGADO, cancelado = FlujoPedido.CANCELADO })
                    .Cast<IDictionary<string, object>>()
                    .Select(fila => new CardControlSimple((string)fila["consecutivo"], ((FlujoPedido)Convert.ToInt32(fila["estatus"])).ToString(), (string)fila["chofer"], (DateTime)fila["fecha"]))
                    .ToList();
            }
        }

        public IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Scoped to the logged-in branch; the dates are sent as year-month-day text, which
                // drops any time of day.
                return conexion.Query<ListadoPresupuestoRemision>(consultaRemision.presupuestosRemisiones().ToString(), new
                {
                    UsuarioLoginCache.sucursalActual.idSucursal, fechaInicio = remisionDTO.fechaInicio.ToString("yyyy-MM-dd"), fechaFin = remisionDTO.fechaFin.ToString("yyyy-MM-dd")
                }).ToList();
            }
        }

        public List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Scoped to the given client and the logged-in branch, with CANCELADO bound to the
                // query.
                return conexion.Query<CotizacionesVigentesDTO>(consultaRemision.cotizacionesVigentes().ToString(),
                    new { idCliente, UsuarioLoginCache.sucursalActual.idSucursal, cancelado = EstatusVentas.CANCELADO }).ToList();
            }
        }

        public IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Rows map onto ComprobanteConcepto40 by column name and are materialized before
                // the connection closes.
                return conexion.Query<ComprobanteConcepto40>(consultaRemision.conceptosFacturarRemision().ToString(), new { idRemision }).ToList();
            }
        }
    }
}
