/*
 * Inserts, updates and loads Persona rows with Dapper. Insert and update share one flattened
 * parameter set, in which tipoPersona is sent as the key of its catalog entry. Reads rebuild that
 * catalog entry through multi-mapping.
 */
using Common.Catalogs;
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioPersona : IRepositorioPersona
    {
        private readonly ConsultaPersona consultaPersona = new ConsultaPersona();

        public long entityAdd(Persona persona, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // Zero affected rows returns 0. Otherwise a caller-supplied idPersona above 0 is
                // returned as is, and only an id of 0 or less is replaced by ultimoId, read on the
                // connection opened above.
                if (conexion.Execute(consultaPersona.guardarPersona().ToString(), parametros(persona)) == 0)
                {
                    return 0;
                }
                return persona.idPersona > 0 ? persona.idPersona : conexion.ultimoId<long>();
            }
        }

        public long entityUpdate(Persona persona, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Returns the person's own id when a row changed and 0 otherwise, the same
                // convention as entityAdd.
                return conexion.Execute(consultaPersona.actualizarPersona().ToString(), parametros(persona)) > 0 ? persona.idPersona : 0;
            }
        }

        public Persona personaPorId(long idPersona, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Columns from tipoPersona onward fill the CatalogoTipoPersona that is attached to
                // the person; the result is null when no row matches.
                return conexion.Query<Persona, CatalogoTipoPersona, Persona>(consultaPersona.personaPorId().ToString(),
                    (persona, tipoPersona) => { persona.tipoPersona = tipoPersona; return persona; },
                    new { idPersona }, splitOn: "tipoPersona").FirstOrDefault();
            }
        }

        /// <summary>
        /// persona.tipoPersona must not be null; its tipoPersona value is sent under that same
        /// name.
        /// </summary>
        private static object parametros(Persona persona)
        {
            return new
            {
                persona.idPersona, persona.nombre, persona.apellidoPaterno, persona.apellidoMaterno, persona.fechaNacimiento, persona.curp, persona.rfc,
                tipoPersona = persona.tipoPersona.tipoPersona, persona.usuarioCreacion, persona.fechaCreacion, persona.usuarioModificacion, persona.fechaModificacion
            };
        }
    }
}
