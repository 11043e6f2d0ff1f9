/*
 * Contract for adding and updating holidays, listing one year's holidays, and fetching one
 * holiday. That lookup takes both an id and a date, plus a buscarPorFecha flag.
 */
using Common.Entities;
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioDiaFestivo
    {
        long entityAdd(DiaFestivo diaFestivo, TipoConexion tipoConexion);
        long entityUpdate(DiaFestivo diaFestivo, TipoConexion tipoConexion);
        List<DiaFestivo> diasFestivos(int anio, TipoConexion tipoConexion);
        DiaFestivo diaFestivo(long idDiaFestivo, DateTime fecha, bool buscarPorFecha, TipoConexion tipoConexion);
    }
}
