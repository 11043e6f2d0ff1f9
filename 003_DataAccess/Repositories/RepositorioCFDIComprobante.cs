using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioCFDIComprobante : IRepositorioCFDIComprobante
    {
        private readonly ConsultaComprobantes consultaComprobantes = new ConsultaComprobantes();

        public CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                if (conexion.Execute(consultaComprobantes.guardarCodigoFactura().ToString(), codigoFactura) > 0)
                {
                    codigoFactura.idCodigoFactura = conexion.ExecuteScalar<long>("select LAST_INSERT_ID()");
                }
                return codigoFactura;
            }
        }

        public CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<CodigoFactura>(consultaComprobantes.buscarCodigoFactura(false).ToString(), new { elemento, idElemento, idSucursal });
            }
        }

        public CodigoFactura buscarCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<CodigoFactura>(consultaComprobantes.buscarCodigoFactura(true).ToString(), new { codigoFacturacion });
            }
        }
    }
}
