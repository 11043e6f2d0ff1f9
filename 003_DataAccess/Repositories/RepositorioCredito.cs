/*
 * Loads a client's credit with its movement list, and saves a credit. The save writes the credit
 * row, inserts its movements and marks the movements listed in creditosProcesar, all in one
 * transaction. A failure before Commit leaves none of these writes in place.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioCredito : IRepositorioCredito
    {
        private readonly ConsultaCredito consultaCredito = new ConsultaCredito();

        public Credito buscarSaldoCliente(long idCliente, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Null when the client has no credit. In that case no movements are queried and
                // null is returned.
                Credito credito = conexion.QueryFirstOrDefault<Credito>(consultaCredito.creditoCliente().ToString(), new { idCliente });
                if (credito != null)
                {
                    // Movements are fetched only for an existing credit, keyed by its idCredito.
                    credito.movimientos = conexion.Query<MovimientosCredito>(consultaCredito.movimientoCredito(false, DateTime.MinValue).ToString(), new { credito.idCredito }).ToList();
                }
                return credito;
            }
        }

        /// <summary>
        /// Guarda el saldo del crédito del cliente y sus movimientos nuevos, y marca como procesados los movimientos
        /// de creditosProcesar; al cancelar una remisión el movimiento nuevo queda procesado también.
        /// </summary>
        public long guardar(Credito credito, bool esCancelarRemision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                using (MySqlTransaction transaccion = conexion.BeginTransaction())
                {
                    // Both the insert and the update statements get these parameters; cliente must
                    // not be null.
                    object parametros = new { credito.idCredito, idCliente = credito.cliente.idCliente, credito.creditoActual, credito.fechaCreacion, credito.usuarioCreacion, credito.fechaModificacion, credito.usuarioModificacion };
                    // The flag idCredito > 0 tells the query builder the credit already exists. A
                    // new credit keeps 0 until its id is read back below.
                    conexion.Execute(consultaCredito.guardarCredito(credito.idCredito > 0).ToString(), parametros, transaccion);
                    if (credito.idCredito == 0)
                    {
                        // Read inside the transaction, so the movements inserted next point to the
                        // new credit.
                        credito.idCredito = conexion.ultimoId<long>(transaccion);
                    }
                    // Every entry is inserted as a new row. Each one needs sucursal and
                    // sucursalProceso set, because both are dereferenced.
                    foreach (MovimientosCredito movimiento in credito.movimientos)
                    {
                        movimiento.idCredito = credito.idCredito;
                        conexion.Execute(consultaCredito.guardarMovimientoCredito().ToString(), new
                        {
                            movimiento.idCredito, movimiento.tipo, movimiento.origen, movimiento.fechaOrigen, idSucursal = movimiento.sucursal.idSucursal, movimiento.folio,
                            movimiento.comentarios, movimiento.montoInicial, movimiento.monto, movimiento.montoFinal, movimiento.fechaCreacion, movimiento.usuarioCreacion,
                            procesado = esCancelarRemision, movimiento.idRemision, movimiento.referencia, movimiento.idFormaPago, idSucursalPago = movimiento.sucursalProceso.idSucursal
                        }, transaccion);
                        // Each inserted movement gets its own id back, in list order.
                        movimiento.idMovimientoCredito = conexion.ultimoId<long>(transaccion);
                    }
                    // Skipped when the list is null or empty. Otherwise movimientos must hold at
                    // least one entry, because the paying branch is taken from the first
                    // movement's sucursalProceso.
                    if (credito.creditosProcesar != null && credito.creditosProcesar.Count > 0)
                    {
                        conexion.Execute(consultaCredito.procesarMovimientosCredito().ToString(),
                            new { credito.creditosProcesar, idSucursalPago = credito.movimientos.First().sucursalProceso.idSucursal }, transaccion);
                    }
                    transaccion.Commit();
                    // For a new credit, this is the id read back after the insert.
                    return credito.idCredito;
                }
            }
        }
    }
}
