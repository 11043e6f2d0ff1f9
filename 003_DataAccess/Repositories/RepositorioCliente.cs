/*
 * Reads a client together with its person data, and updates a client incident's status and a
 * client's fiscal regime. Each method uses its own connection.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioCliente : IRepositorioCliente
    {
        private readonly ConsultaCliente consultaCliente = new ConsultaCliente();

        public Cliente clientePorId(long idCliente, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Dapper multi-mapping: columns before idPersona fill Cliente, and the rest fill
                // Persona, which is then attached to the client. The result is null when no row
                // matches.
                return conexion.Query<Cliente, Persona, Cliente>(consultaCliente.clientePorId().ToString(),
                    (cliente, persona) => { cliente.persona = persona; return cliente; },
                    new { idCliente }, splitOn: "idPersona").FirstOrDefault();
            }
        }

        public long guardarIncidencia(IncidenciaCliente incidenciaCliente, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Only the id of sucursalEstatus is sent, so that object must not be null. The
                // result is the affected row count.
                return conexion.Execute(consultaCliente.actualizarIncidencia().ToString(), new
                {
                    incidenciaCliente.idIncidenciaCliente,
                    incidenciaCliente.estatus,
                    incidenciaCliente.fechaModificacion,
                    incidenciaCliente.usuarioModificacion,
                    incidenciaCliente.comentarioEstatus,
                    sucursalEstatus = incidenciaCliente.sucursalEstatus.idSucursal
                });
            }
        }

        public int actualizarRegimenFiscal(long idDatosFiscales, string regimenFiscal, string usoCfdi, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Returns the affected row count for the given idDatosFiscales.
                return conexion.Execute(consultaCliente.actualizarRegimenFiscal().ToString(), new { idDatosFiscales, regimenFiscal, usoCfdi });
            }
        }
    }
}
