/*
 * Contract for workshop orders and their flow. An order is added or updated, listed with filters,
 * and moved forward with avanzarFlujo. Each stage (revision, in workshop, finished and delivered)
 * has its own record with save, update and fetch-by-order methods. The contract also covers the
 * catalog of general failures and a DataTable report by dates, status and type. Logistics reports
 * can be saved, fetched and assigned to an order.
 */
using Common.Entities;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Data;

namespace DataAccess.Contracts
{
    public interface IRepositorioOrdenTaller
    {
        long entityAdd(OrdenTaller ordenTaller, TipoConexion tipoConexion);
        long entityUpdate(OrdenTaller ordenTaller, TipoConexion tipoConexion);
        List<OrdenTaller> ordenes(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, bool todosNoEntregados, bool incluirRapidos, TipoOrdenTaller tipoOrdenTaller, TipoConexion tipoConexion);
        /// <summary>
        /// The logistics list takes its order id as an int, while most methods here use long.
        /// </summary>
        List<ReporteLogisticaTaller> ordenesLogisticaTaller(int idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion);
        int avanzarFlujo(FlujoOrdenTaller flujoOrdenTaller, TipoConexion tipoConexion);
        /// <summary>
        /// The flow is read by order id, and avanzarFlujo receives the same FlujoOrdenTaller type,
        /// so a caller can read the flow, change it and send it back.
        /// </summary>
        FlujoOrdenTaller obtenerFlujoOrdenTaller(long idOrdenTaller, TipoConexion tipoConexion);
        int guardarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion);
        int actualizarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion);
        OrdenTallerRevision obtenerTallerRevision(long idOrdenTaller, TipoConexion tipoConexion);
        int guardarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion);
        int actualizarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion);
        OrdenTallerEnTaller obtenerTallerEnTaller(long idOrdenTaller, TipoConexion tipoConexion);
        int guardarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion);
        int actualizarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion);
        OrdenTallerFinalizado obtenerTallerFinalizado(long idOrdenTaller, TipoConexion tipoConexion);
        int guardarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion);
        int actualizarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion);
        OrdenTallerEntregado obtenerTallerEntregado(long idOrdenTaller, TipoConexion tipoConexion);
        /// <summary>
        /// fallasTaller takes an array of failure codes and, unlike fallaPorCodigo, no
        /// TipoConexion.
        /// </summary>
        List<FallaGeneralTaller> fallasTaller(string[] codigosFalla);
        FallaGeneralTaller fallaPorCodigo(string codigoFalla, TipoConexion tipoConexion);
        int guardarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion);
        int eliminarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion);
        DataTable ordenesTaller(DateTime fechaInicio, DateTime fechaFin, EstatusOrdenTaller estatus, TipoOrdenTaller tipoOrdenTaller, TipoConexion tipoConexion);
        ReporteLogisticaTaller guardarReporteLogisticaTaller(ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion);
        ReporteLogisticaTaller obtenerReporteLogisticaTaller(int idReporteLogisticaTaller, TipoConexion tipoConexion);
        /// <summary>
        /// Links an existing order id to the given logistics report and returns an int.
        /// </summary>
        int asignarOrdenTaller(long idOrdenTaller, ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion);
    }
}
