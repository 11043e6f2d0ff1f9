using Common.Entities;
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
    /// <summary>
    /// Inserts, updates and reads holidays, either by year or by a single id or date.
    /// </summary>
    public class RepositorioDiaFestivo : IRepositorioDiaFestivo
    {
        private readonly ConsultaDiaFestivo consultaDiaFestivo = new ConsultaDiaFestivo();

        public long entityAdd(DiaFestivo diaFestivo, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Opened explicitly so that Execute and ultimoId run on the same open connection.
                conexion.Open();
                long ejecutado = conexion.Execute(consultaDiaFestivo.guardar().ToString(), diaFestivo);
                // The id is read back only for a new holiday; a caller-set id is kept as it is.
                if (ejecutado > 0 && diaFestivo.idDiaFestivo == 0)
                {
                    diaFestivo.idDiaFestivo = conexion.ultimoId<int>();
                }
                return ejecutado;
            }
        }

        public long entityUpdate(DiaFestivo diaFestivo, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // guardar(true) produces the update form of the statement.
                return conexion.Execute(consultaDiaFestivo.guardar(true).ToString(), diaFestivo);
            }
        }

        public List<DiaFestivo> diasFestivos(int anio, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The year is sent as a string parameter.
                return conexion.Query<DiaFestivo>(consultaDiaFestivo.diasFestivos().ToString(), new { anio = anio.ToString() }).ToList();
            }
        }

        public DiaFestivo diaFestivo(long idDiaFestivo, DateTime fecha, bool buscarPorFecha, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // buscarPorFecha tells the query builder whether to filter by id or by date. The
                // date is sent as yyyy-MM-dd text with no time part, and the result is null when
                // nothing matches.
                return conexion.QueryFirstOrDefault<DiaFestivo>(consultaDiaFestivo.diasFestivos(idDiaFestivo, buscarPorFecha).ToString(),
                    new { idDiaFestivo, fecha = fecha.ToString("yyyy-MM-dd") });
            }
        }
    }
}
