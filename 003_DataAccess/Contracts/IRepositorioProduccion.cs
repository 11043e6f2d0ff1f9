/*
 * Contract for production records: add one, find one by consecutive number, and supply or cancel
 * it. A date range can be reported as ProduccionReporte objects on a chosen connection, or as a
 * DataTable with no connection choice.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Data;

namespace DataAccess.Contracts
{
    public interface IRepositorioProduccion
    {
        long entityAdd(Produccion produccion, TipoConexion tipoConexion);
        Produccion buscarProduccion(int consecutivo, TipoConexion tipoConexion);
        Produccion surtirCancelarProduccion(Produccion produccion, TipoConexion tipoConexion);
        List<ProduccionReporte> reporte(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion);
        DataTable reporte(DateTime fechaInicio, DateTime fechaFin);
    }
}
