/*
 * Runs the desPago statement with only the payment's estatus, elemento and idElemento as
 * parameters. Dapper opens the connection for this single command, and the method returns the
 * affected-row count.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioPago : IRepositorioPago
    {
        private readonly ConsultaPagos consultaPagos = new ConsultaPagos();

        public int desPago(Pago pago, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaPagos.desPago().ToString(), new { pago.estatus, pago.elemento, pago.idElemento });
            }
        }
    }
}
