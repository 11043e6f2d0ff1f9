/*
 * Records workshop stock movements. Each public method turns an order, a workshop job or an
 * internal-use record into pairs of spare part id and signed quantity, picks an origin, id, number
 * and description, and passes them to the private guardarMovimientos. That method writes one
 * movement row per non-zero pair inside a single transaction. It reads the current existence
 * first, so each row carries the quantity before and after the move. The user id on every row is
 * whatever the static UsuarioLoginCache holds when the call is made.
 */
using Common.Cache;
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioAjustesTaller : IRepositorioAjustesTaller
    {
        private readonly ConsultaAjusteTaller consultaAjusteTaller = new ConsultaAjusteTaller();

        /// <summary>
        /// Supplied quantities go in positive, so each product enters stock. For example, 5
        /// supplied over an existence of 12 is stored with a posterior of 17.
        /// </summary>
        public int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion)
        {
            return guardarMovimientos(orden.productosOrden.Select(p => (p.idProducto, p.cantidadSurtida)), origenOrden(orden),
                orden.idOrden, orden.consecutivo, "Orden surtida", tipoConexion);
        }

        /// <summary>
        /// Negates each supplied quantity, the mirror of guardarMovimientosOrdenSurtida. For
        /// example, 5 supplied over an existence of 12 is stored as -5 with a posterior of 7.
        /// </summary>
        public int guardarMovimientosOrdenQuitarSurtidoTaller(Orden orden, TipoConexion tipoConexion)
        {
            return guardarMovimientos(orden.productosOrden.Select(p => (p.idProducto, -p.cantidadSurtida)), origenOrden(orden),
                orden.idOrden, orden.consecutivo, "Se quita el surtido de la orden", tipoConexion);
        }

        /// <summary>
        /// Worked example: a part saved before with 3 and now with 5 gives 3 - 5 = -2, an exit of
        /// 2. A part whose quantity did not change gives 0 and is skipped.
        /// </summary>
        public int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            //Sale del almacén lo que cambió desde la última vez que se guardó la refacción en el taller
            return guardarMovimientos(tallerEnTaller.refacciones.Select(r => (r.idRefaccion, r.cantidadAnterior - r.cantidad)), OrigenAjuste.MATERIAL_UTILIZADO_TALLER,
                ordenTaller.idOrdenTaller, ordenTaller.consecutivo, "Material utilizado en orden de taller", tipoConexion);
        }

        /// <summary>
        /// Every internal-use product is an exit, so its quantity is negated.
        /// </summary>
        public int guardarMovimientosEnTaller(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            return guardarMovimientos(usoInterno.productosUsoInterno.Select(p => (p.idProducto, -p.cantidad)), OrigenAjuste.USO_INTERNO,
                usoInterno.idUsoInterno, usoInterno.consecutivo, "Uso interno", tipoConexion);
        }

        /// <summary>
        /// Any order type other than ORDEN_TRASPASO_TALLER is labelled ORDEN_COMPRA_TALLER.
        /// </summary>
        private static OrigenAjuste origenOrden(Orden orden)
        {
            return orden.tipoOrden == TipoOrden.ORDEN_TRASPASO_TALLER ? OrigenAjuste.ORDEN_TRASPASO_TALLER : OrigenAjuste.ORDEN_COMPRA_TALLER;
        }

        /// <summary>
        /// Guarda un movimiento por refacción (cantidad positiva entra, negativa sale) y deja la existencia de la refacción en la posterior
        /// </summary>
        private int guardarMovimientos(IEnumerable<(long idRefaccion, double cantidad)> refacciones, OrigenAjuste origen, long idOrigen, int numeroOrigen, string descripcion, TipoConexion tipoConexion)
        {
            int ejecutado = 0;
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // Zero quantities are filtered out, so they neither write a row nor count
                    // toward the result.
                    foreach (var refaccion in refacciones.Where(r => r.cantidad != 0))
                    {
                        // Read inside the transaction. When there is no existence row,
                        // ExecuteScalar<double> yields 0.
                        double existenciaActual = conexion.ExecuteScalar<double>(consultaAjusteTaller.selectExistencia().ToString(), new { refaccion.idRefaccion }, transaccion);
                        // cantidadPosterior is the existence plus the signed quantity; for
                        // example, 10 + (-2) = 8.
                        conexion.Execute(consultaAjusteTaller.guardarMovimiento().ToString(), new
                        {
                            refaccion.idRefaccion,
                            descripcion,
                            origen,
                            idUsuario = UsuarioLoginCache.idUsuario,
                            idOrigen,
                            numeroOrigen,
                            refaccion.cantidad,
                            cantidadAnterior = existenciaActual,
                            cantidadPosterior = existenciaActual + refaccion.cantidad
                        }, transaccion);
                        ejecutado++;
                    }
                    // Committed even when nothing was written, in which case the method returns 0.
                    transaccion.Commit();
                }
            }
            return ejecutado;
        }
    }
}
