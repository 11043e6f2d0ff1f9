/*
 * Reads and writes rentals in MySQL through Dapper, taking SQL text from ConsultaRenta and opening
 * one connection per call for the given TipoConexion. guardar stores the header and its product
 * rows in one transaction. buscar reads the header back as a raw row, maps it in leerRenta, then
 * loads its products and flow row. registrarFlujo and updateFlujoPedido write the flow row and
 * return it re-read through flujo. buscar (when idRenta is 0), cancelar and updateFlujoPedido read
 * UsuarioLoginCache, which must be filled first.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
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
    public class RepositorioRenta : IRepositorioRenta
    {
        private readonly ConsultaRenta consultaRenta = new ConsultaRenta();

        /// <summary>
        /// Guarda la renta con el siguiente consecutivo de su sucursal, y sus productos.
        /// </summary>
        public RentaDTO guardar(Renta renta, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // BeginTransaction needs an open connection; the other methods leave opening and
                // closing to Dapper.
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // The consecutive is counted per branch and read inside the transaction. If
                    // any later statement throws, the transaction is disposed without Commit, and
                    // neither the header nor any product row is kept. renta.sucursal must not be
                    // null.
                    renta.consecutivo = conexion.ExecuteScalar<int>(consultaRenta.siguienteConsecutivo().ToString(), new { renta.sucursal.idSucursal }, transaccion);
                    DynamicParameters parametros = new DynamicParameters(renta);
                    // The renta's own properties become parameters, and the ids of its tipo,
                    // cliente, domicilio and sucursal are added flat beside them. Each of these
                    // four objects must be set or this line throws.
                    parametros.AddDynamicParams(new { renta.tipo.idTipo, renta.cliente.idCliente, renta.domicilio.idDomicilio, renta.sucursal.idSucursal });
                    conexion.Execute(consultaRenta.guardarRenta().ToString(), parametros, transaccion);
                    // The new id is read in the same transaction right after the header insert and
                    // before any product row, since every product row needs it.
                    renta.idRenta = conexion.ultimoId<long>(transaccion);
                    // An empty productosRenta saves a header with no products; a null list throws
                    // before Commit, so nothing is kept.
                    foreach (ProductoRenta productoRenta in renta.productosRenta)
                    {
                        productoRenta.idRenta = renta.idRenta;
                        conexion.Execute(consultaRenta.guardarProductosRenta().ToString(), productoRenta, transaccion);
                    }
                    transaccion.Commit();
                }
                return new RentaDTO { idRenta = renta.idRenta, consecutivo = renta.consecutivo, tipoRemision = renta.tipo, estatus = renta.estatus };
            }
        }

        public Renta buscar(RentaDTO rentaDTO, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // When idRenta is 0, the login branch's id is bound with consecutivo, which
                // guardar counts per branch, and sucursalActual must be set. For example, idRenta
                // 0 and consecutivo 57 from branch 100010 bind 0, 57 and 100010. A nonzero idRenta
                // binds idSucursal as 0. The row comes back as a Dapper row, read as a column
                // dictionary, or null.
                IDictionary<string, object> fila = (IDictionary<string, object>)conexion.QueryFirstOrDefault<object>(consultaRenta.buscarRenta(rentaDTO).ToString(),
                    new { rentaDTO.idRenta, rentaDTO.consecutivo, idSucursal = rentaDTO.idRenta == 0 ? UsuarioLoginCache.sucursalActual.idSucursal : 0 });
                if (fila == null)
                {
                    return null;
                }
                Renta renta = leerRenta(fila);
                // Products and flow are keyed by the idRenta read from the row, so a lookup by
                // consecutivo still finds them.
                renta.productosRenta = conexion.Query<ProductoRenta>(consultaRenta.buscarProductosRenta().ToString(), new { renta.idRenta }).ToList();
                renta.flujo = flujo(conexion, renta.idRenta);
                return renta;
            }
        }

        /// <summary>
        /// La renta del renglón de buscarRenta, que trae los ids del tipo, cliente, domicilio y sucursales.
        /// </summary>
        private static Renta leerRenta(IDictionary<string, object> fila)
        {
            // A null column yields default(T): 0, false, DateTime.MinValue or a null string. Other
            // values go through Convert.ChangeType, so a numeric 1 can fill an int, long or bool
            // field.
            T valor<T>(string columna) => fila[columna] == null ? default(T) : (T)Convert.ChangeType(fila[columna], typeof(T));
            // Related objects carry only their ids.
            return new Renta
            {
                idRenta = valor<long>("idRenta"), consecutivo = valor<int>("consecutivo"), dias = valor<int>("dias"), secciones = valor<int>("secciones"),
                tipo = new CatalogoTipoRemision { idTipo = valor<int>("tipo") }, cliente = new Cliente { idCliente = valor<long>("idCliente") },
                domicilio = new Domicilio { idDomicilio = valor<long>("idDomicilio") }, fechaInicio = valor<DateTime>("fechaInicio"), fechaFin = valor<DateTime>("fechaFin"),
                sucursal = new Sucursal { idSucursal = valor<long>("idSucursal") }, recibe = valor<string>("recibe"), estatus = (EstatusVentas)valor<int>("estatus"),
                monto = valor<double>("monto"), iva = valor<double>("iva"), total = valor<double>("total"), impreso = valor<bool>("impreso"), atiende = valor<string>("atiende"),
                fechaPago = valor<DateTime>("fechaPago"), motivoCancelacion = valor<string>("motivoCancelacion"), llaveComprobante = valor<string>("llaveComprobante"),
                fleteDomingo = valor<bool>("fleteDomingo"), pagado = valor<bool>("pagado"), envioExpress = valor<bool>("envioExpress"), numeroImpresion = valor<int>("numeroImpresion"),
                usuarioCreacion = valor<string>("usuarioCreacion"), fechaCreacion = valor<DateTime>("fechaCreacion"), usuarioCancelacion = valor<string>("usuarioCancelacion"),
                fechaCancelacion = valor<DateTime>("fechaCancelacion"), comentarios = valor<string>("comentarios"), usuarioPago = valor<string>("usuarioPago"),
                sucursalPago = new Sucursal { idSucursal = valor<long>("sucursalPago") }, esTransferencia = valor<bool>("esTransferencia")
            };
        }

        private FlujoRemision flujo(MySqlConnection conexion, long idRenta)
        {
            return conexion.QueryFirstOrDefault<FlujoRemision>(consultaRenta.flujoRenta(AccionesEntidad.List).ToString(), new { idRenta });
        }

        public void actualizarNumeroImpresion(long idRenta, string impresora, EstatusVentas estatusRemision)
        {
            // Always uses the Local connection, whatever connection the caller works with
            // elsewhere.
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                conexion.Execute(consultaRenta.actualizarNumeroImpresion().ToString(),
                    new { idRenta, impresora, estatus = estatusRemision, estatusFlujo = FlujoPedido.IMPRESO, estatusGuardado = FlujoPedido.GUARDADO });
            }
        }

        public long cancelar(Renta renta, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Returns the number of affected rows, not an id; the cancelling user comes from
                // the login cache.
                return conexion.Execute(consultaRenta.cancelarRenta().ToString(),
                    new { renta.idRenta, estatus = EstatusVentas.CANCELADO, renta.motivoCancelacion, usuarioCancelacion = UsuarioLoginCache.username });
            }
        }

        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // idRemision is used as the renta id, and estatus both shapes the query text and
                // is bound as a parameter.
                conexion.Execute(consultaRenta.flujoRenta(AccionesEntidad.Update, flujoRemision.estatus).ToString(),
                    new { idRenta = flujoRemision.idRemision, flujoRemision.estatus, usuario = UsuarioLoginCache.username, flujoRemision.motivoCancelacion });
                return flujo(conexion, flujoRemision.idRemision);
            }
        }

        public bool pagar(long idRenta, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // pagado is true only for PAGADO, so any other estatus writes it as false. The
                // result is true when at least one row changed.
                return conexion.Execute(consultaRenta.pagarRenta().ToString(),
                    new { idRenta, pagado = estatus == EstatusVentas.PAGADO, usuarioPago, sucursalPago, estatus }) > 0;
            }
        }

        public FlujoRemision registrarFlujo(Renta renta, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // A new flow row always starts as GUARDADO; the row read back afterwards is
                // returned.
                conexion.Execute(consultaRenta.flujoRenta(AccionesEntidad.Add).ToString(), new { renta.idRenta, estatus = FlujoPedido.GUARDADO });
                return flujo(conexion, renta.idRenta);
            }
        }
    }
}
