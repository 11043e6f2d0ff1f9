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
                    bool esCotizacion = remision.accion == AccionesRemision.GUARDAR_COTIZACION;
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
                    remision.idRemision = conexion.ExecuteScalar<long>("select LAST_INSERT_ID()", transaction: transaccion);
                    guardarProductos(conexion, transaccion, remision);
                    transaccion.Commit();
                }
                return new RemisionDTO { idRemision = remision.idRemision, numeroCotizacion = remision.numeroCotizacion, consecutivo = remision.consecutivo, tipoRemision = remision.tipo, estatus = remision.estatus, accion = remision.accion };
            }
        }

        private DynamicParameters parametros(Remision remision, long idSucursal)
        {
            DynamicParameters parametros = new DynamicParameters(remision);
            parametros.AddDynamicParams(new { remision.tipo.idTipo, remision.cliente.idCliente, remision.domicilio.idDomicilio, idSucursal });
            return parametros;
        }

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
                    int consecutivo = conexion.ExecuteScalar<int>(consultaRemision.siguienteConsecutivo(false).ToString(), new { remision.sucursal.idSucursal }, transaccion);
                    int ejecutado = conexion.Execute(consultaRemision.generarRemision().ToString(), new { remision.idRemision, consecutivo, estatus = EstatusVentas.GUARDADO, comentarios }, transaccion);
                    transaccion.Commit();
                    return ejecutado > 0 ? consecutivo : 0;
                }
            }
        }

        public void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, int idTipoRemision)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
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
                return conexion.QueryFirstOrDefault<bool>(consultaRemision.remisionImpresa().ToString(), new { idRemision });
            }
        }

        public long cancelar(Remision remision)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                int ejecutado = conexion.Execute(consultaRemision.cancelarRehabilitarRemision(false).ToString(),
                    new { remision.idRemision, estatusCancelado = EstatusVentas.CANCELADO, remision.motivoCancelacion, usuarioCancelacion = UsuarioLoginCache.username });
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
                    if (ejecutado > 0 && !vieneDeEnvio)
                    {
                        conexion.Execute(consultaRemision.guardarProductosRemision(true).ToString(), new { remision.idRemision }, transaccion);
                        guardarProductos(conexion, transaccion, remision);
                    }
                    transaccion.Commit();
                    return ejecutado;
                }
            }
        }

        public int guardarComentarios(ComentarioRemision comentario, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                if (conexion.Execute(consultaRemision.comentariosRemision(AccionesEntidad.Add).ToString(), comentario) > 0)
                {
                    comentario.idComentarioRemision = conexion.ExecuteScalar<int>("select LAST_INSERT_ID()");
                }
                return comentario.idComentarioRemision;
            }
        }

        public IEnumerable<ComentarioRemision> listaComentarios(long idRemision, Elemento elemento, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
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
                return conexion.QueryFirstOrDefault<EstatusVentas>(consultaRemision.estatusRemision(false).ToString(), new { idRemision, idSucursal });
            }
        }

        public InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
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
                conexion.Execute(consultaRemision.actualizarFlujoRemision(flujoRemision.estatus).ToString(), new
                {
                    flujoRemision.idRemision, flujoRemision.numeroViaje, flujoRemision.estatus, usuario = UsuarioLoginCache.username, maquina = Environment.MachineName,
                    chofer = flujoRemision.chofer?.idEmpleado ?? -1, checador = flujoRemision.checador?.idEmpleado ?? -1, idCamion = flujoRemision.camion?.idCamion ?? -1,
                    flujoRemision.costoViaje, flujoRemision.observacionSalida, flujoRemision.kmInicial, flujoRemision.observacionEntrega, flujoRemision.kmFinal,
                    flujoRemision.llegadaCliente, flujoRemision.salidaCliente, flujoRemision.motivoCancelacion, flujoRemision.idSucursalFrente, flujoRemision.observacionNoEntregado
                });
            }
            return flujos(flujoRemision.idRemision, flujoRemision.numeroViaje, 0, tipoConexion).FirstOrDefault();
        }

        private List<FlujoRemision> flujos(long idRemision, int numeroViaje, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Query<FlujoRemision, Empleado, Empleado, Camion, FlujoRemision>(consultaRemision.obtenerFlujoRemision(idSucursal > 0).ToString(),
                    (flujo, chofer, checador, camion) => { flujo.chofer = chofer; flujo.checador = checador; flujo.camion = camion; return flujo; },
                    new { idRemision, numeroViaje, idSucursal }, splitOn: "idEmpleado,idEmpleado,idCamion").ToList();
            }
        }

        public IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, TipoConexion tipoConexion, bool soloLectura) { throw new NotImplementedException(); }
        public FlujoRemision registrarFlujo(Remision remision, bool esEnvio, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public FlujoRemision replicarFlujo(FlujoRemision flujoRemision, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int numeroViajesActual(long idRemision, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public List<FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento, double montoDivision, double abono, double restante, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje) { throw new NotImplementedException(); }
        public List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public FlujoPedido obtenerFlujoRemision(long idRemision, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public int asignarElemento(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje, TipoConexion tipoConexion) { throw new NotImplementedException(); }
        public List<CardControlSimple> asignacionesUsuario(string usuario) { throw new NotImplementedException(); }
    }
}
