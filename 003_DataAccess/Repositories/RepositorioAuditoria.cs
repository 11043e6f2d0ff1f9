/*
 * Inserts an audit record and, only when a row was written, stores the id read back on the passed
 * object.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;

namespace DataAccess.Repositories
{
    public class RepositorioAuditoria : IRepositorioAuditoria
    {
        private readonly ConsultaAuditoria consultaAuditoria = new ConsultaAuditoria();

        public long guardar(Auditoria auditoria, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Opened explicitly so that Execute and ultimoId share one open connection. Dapper
                // would otherwise open and close it around each call.
                conexion.Open();
                long ejecutado = conexion.Execute(consultaAuditoria.guardar().ToString(), auditoria);
                if (ejecutado > 0)
                {
                    auditoria.idAuditoria = conexion.ultimoId<int>();
                }
                return ejecutado;
            }
        }
    }
}
