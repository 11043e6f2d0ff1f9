using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioAjustesAlmacen : IRepositorioAjustesAlmacen
    {
        private readonly ConsultaAjusteAlmacen consultaAjusteAlmacen = new ConsultaAjusteAlmacen();

        /// <summary>
        /// Guarda los movimientos de un elemento (una sola vez por elemento) y deja en cada producto la existencia de la sucursal
        /// que resulta; si un producto no existe no se guarda ninguno.
        /// </summary>
        public int guardarMovimientos(List<AjustesAlmacen> movimientos, long idElemento, OrigenAjuste tipoElemento, string usuarioCreacion, TipoConexion tipoConexion)
        {
            return guardarMovimientos(movimientos, idElemento, tipoElemento, 1, true, usuarioCreacion, tipoConexion);
        }

        /// <summary>
        /// Como el anterior, para el viaje del elemento; sin validarExistente se guardan aunque el elemento ya tenga movimientos,
        /// y no lo marcan como guardado (la marca sólo detiene a los que se validan).
        /// </summary>
        public int guardarMovimientos(List<AjustesAlmacen> movimientos, long idElemento, OrigenAjuste tipoElemento, int numeroViaje, bool validarExistente, string usuarioCreacion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    if (validarExistente && conexion.QueryFirstOrDefault<object>(consultaAjusteAlmacen.validarAjusteMovimientoExistente().ToString(), new { idElemento, tipoElemento }, transaccion) != null)
                    {
                        return 0;
                    }
                    foreach (AjustesAlmacen movimiento in movimientos)
                    {
                        IDictionary<string, object> existencia = (IDictionary<string, object>)conexion.QueryFirstOrDefault<object>(consultaAjusteAlmacen.selectExistencia().ToString(),
                            new { movimiento.idProducto, movimiento.idSucursal }, transaccion);
                        if (existencia == null)
                        {
                            transaccion.Rollback();
                            return 0;
                        }
                        movimiento.cantidadAnterior = Convert.ToDouble(existencia["existenciaActual"]);
                        movimiento.cantidadVenta = Convert.ToDouble(existencia["cantidadVenta"]);
                        movimiento.cantidadPosterior = movimiento.tipo == TipoAjuste.ENTRADA ? movimiento.cantidadAnterior + movimiento.cantidad : movimiento.cantidadAnterior - movimiento.cantidad;
                        conexion.Execute(consultaAjusteAlmacen.insertarAjusteAlmacen().ToString(), movimiento, transaccion);
                        conexion.Execute(consultaAjusteAlmacen.actualizarExistencia().ToString(),
                            new { movimiento.idProducto, movimiento.idSucursal, existencia = movimiento.cantidadPosterior }, transaccion);
                    }
                    if (validarExistente)
                    {
                        conexion.Execute(consultaAjusteAlmacen.insertarAjusteMovimiento().ToString(), new { idElemento, tipoElemento, numeroViaje, usuarioCreacion }, transaccion);
                    }
                    transaccion.Commit();
                    return movimientos.Count;
                }
            }
        }
    }
}
