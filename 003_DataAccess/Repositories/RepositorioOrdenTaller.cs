/*
 * Persists workshop orders and their stage records (revision, in-workshop, finished, delivered),
 * the general fault catalog and logistics reports. Query text comes from one ConsultaCamion
 * builder and runs through Dapper on a MySQL connection obtained per call. An order's faults and
 * spare parts sit in side tables keyed by idOrdenTaller: private helpers write them after the
 * parent row and read them back when an order or stage is loaded. Each fault carries an origen, so
 * one order holds both work-order faults and in-workshop faults, which are told apart in memory.
 * Methods that read ultimoId or run several commands open the connection first so all their
 * commands share it; single-command methods leave opening to Dapper.
 */
using Common.Entities;
using Common.Querys;
using Common.ValueObjects;
using Dapper;
using DataAccess.Contracts;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioOrdenTaller : IRepositorioOrdenTaller
    {
        /// <summary>
        /// Shared by every method here; each one calls a builder on it and hands the ToString
        /// result to Dapper.
        /// </summary>
        private readonly ConsultaCamion consultaCamion = new ConsultaCamion();

        /// <summary>
        /// The id and consecutivo come from siguienteOrdenTaller before the insert, so the row is
        /// written with those values and ultimoId is not used. QueryFirst throws when that query
        /// returns no row.
        /// </summary>
        public long entityAdd(OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                OrdenTaller siguiente = conexion.QueryFirst<OrdenTaller>(consultaCamion.siguienteOrdenTaller().ToString());
                ordenTaller.idOrdenTaller = siguiente.idOrdenTaller;
                ordenTaller.consecutivo = siguiente.consecutivo;

                // Dapper maps only top-level properties of ordenTaller, so the camion and sucursal
                // ids and the reported fields of flujo are added by hand. A null camion, sucursal
                // or flujo throws at these lines, after the next id was read but before the insert
                // runs.
                DynamicParameters parametros = parametrosOrden(ordenTaller);
                parametros.Add("idCamion", ordenTaller.camion.idCamion);
                parametros.Add("idSucursal", ordenTaller.sucursal.idSucursal);
                parametros.AddDynamicParams(new { ordenTaller.flujo.comentarioReportado, ordenTaller.flujo.usuarioReportado, ordenTaller.flujo.fechaReportado, ordenTaller.flujo.maquinaReportado });
                long ejecutado = conexion.Execute(consultaCamion.guardarOrdenTaller().ToString(), parametros);
                // Faults are written even when the insert changed no rows, and are skipped
                // entirely when noAgregarFallas is set; they are keyed by the id taken from
                // siguienteOrdenTaller.
                if (!ordenTaller.noAgregarFallas)
                {
                    guardarFallas(conexion, ordenTaller.idOrdenTaller, ordenTaller.fallas, OrigenFallaOrdenTaller.ORDEN_TRABAJO);
                }
                return ejecutado;
            }
        }

        /// <summary>
        /// The update statement is chosen by tipoOrden and estatus; faults are added only when the
        /// update changed at least one row and noAgregarFallas is false.
        /// </summary>
        public long entityUpdate(OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                long ejecutado = conexion.Execute(consultaCamion.actualizarOrden(ordenTaller.tipoOrden, ordenTaller.estatus).ToString(), parametrosOrden(ordenTaller));
                if (ejecutado > 0 && !ordenTaller.noAgregarFallas)
                {
                    guardarFallas(conexion, ordenTaller.idOrdenTaller, ordenTaller.fallas, OrigenFallaOrdenTaller.ORDEN_TRABAJO);
                }
                return ejecutado;
            }
        }

        /// <summary>
        /// Dates are sent as yyyy-MM-dd strings, so any time of day in fechaInicio or fechaFin is
        /// ignored. Rows are read as OrdenTallerLeida so the truck and lugar columns land on the
        /// order, then returned typed as OrdenTaller.
        /// </summary>
        public List<OrdenTaller> ordenes(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, bool todosNoEntregados, bool incluirRapidos, TipoOrdenTaller tipoOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                List<OrdenTaller> ordenes = conexion.Query<OrdenTallerLeida>(consultaCamion.ordenes(idOrdenTaller, todosNoEntregados, incluirRapidos, tipoOrdenTaller).ToString(),
                    new { idOrdenTaller, fechaInicio = fechaInicio.ToString("yyyy-MM-dd"), fechaFin = fechaFin.ToString("yyyy-MM-dd") }).ToList<OrdenTaller>();
                // Runs one extra faults query per order on the same open connection, keeping only
                // origen ORDEN_TRABAJO; for 20 orders this makes 21 queries in total.
                ordenes.ForEach(o => o.fallas = fallas(conexion, o.idOrdenTaller, OrigenFallaOrdenTaller.ORDEN_TRABAJO));
                return ordenes;
            }
        }

        public List<ReporteLogisticaTaller> ordenesLogisticaTaller(int idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // No Open here: Dapper opens and closes the connection around the single query,
                // and the dates again drop their time of day.
                return conexion.Query<ReporteLogisticaTaller>(consultaCamion.ordenesLogisticaTaller().ToString(),
                    new { idOrdenTaller, fechaInicio = fechaInicio.ToString("yyyy-MM-dd"), fechaFin = fechaFin.ToString("yyyy-MM-dd") }).ToList();
            }
        }

        public int avanzarFlujo(FlujoOrdenTaller flujoOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // The statement depends on the flujo object itself, and the same object supplies
                // its parameters; the result is the affected-row count.
                return conexion.Execute(consultaCamion.avanzarFlujo(flujoOrdenTaller).ToString(), flujoOrdenTaller);
            }
        }

        public FlujoOrdenTaller obtenerFlujoOrdenTaller(long idOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Null when the order has no flujo row.
                return conexion.QueryFirstOrDefault<FlujoOrdenTaller>(consultaCamion.obtenerFlujoOrdenTaller().ToString(), new { idOrdenTaller });
            }
        }

        public int guardarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                int ejecutado = conexion.Execute(consultaCamion.guardarTallerRevision().ToString(), ordenTallerRevision);
                // ultimoId is read even when the insert changed no rows.
                ordenTallerRevision.idOrdenTallerRevision = conexion.ultimoId<int>();
                // Spare parts are saved under the order id, not the new revision id, so
                // obtenerTallerRevision and obtenerTallerEnTaller read back the same list.
                guardarRefacciones(conexion, ordenTallerRevision.idOrdenTaller, ordenTallerRevision.refacciones);
                return ejecutado;
            }
        }

        public int actualizarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                int ejecutado = conexion.Execute(consultaCamion.actualizarTallerRevision().ToString(), ordenTallerRevision);
                // A null or empty list sends no command, so stored parts stay as they were.
                guardarRefacciones(conexion, ordenTallerRevision.idOrdenTaller, ordenTallerRevision.refacciones);
                return ejecutado;
            }
        }

        public OrdenTallerRevision obtenerTallerRevision(long idOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // When no revision row exists, null is returned and no spare-part query runs.
                OrdenTallerRevision revision = conexion.QueryFirstOrDefault<OrdenTallerRevision>(consultaCamion.obtenerTallerRevision().ToString(), new { idOrdenTaller });
                if (revision != null)
                {
                    revision.refacciones = refacciones(conexion, idOrdenTaller);
                }
                return revision;
            }
        }

        public int guardarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                int ejecutado = conexion.Execute(consultaCamion.guardarTallerEnTaller().ToString(), ordenTallerEnTaller);
                ordenTallerEnTaller.idOrdenTallerEnTaller = conexion.ultimoId<int>();
                // Faults here are stored with origen FLUJO_EN_TALLER, which keeps them apart from
                // the work-order faults of the same order; faults are written before spare parts,
                // both keyed by idOrdenTaller.
                guardarFallas(conexion, ordenTallerEnTaller.idOrdenTaller, ordenTallerEnTaller.fallas, OrigenFallaOrdenTaller.FLUJO_EN_TALLER);
                guardarRefacciones(conexion, ordenTallerEnTaller.idOrdenTaller, ordenTallerEnTaller.refacciones);
                return ejecutado;
            }
        }

        public int actualizarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                int ejecutado = conexion.Execute(consultaCamion.actualizarTallerEnTaller().ToString(), ordenTallerEnTaller);
                guardarFallas(conexion, ordenTallerEnTaller.idOrdenTaller, ordenTallerEnTaller.fallas, OrigenFallaOrdenTaller.FLUJO_EN_TALLER);
                guardarRefacciones(conexion, ordenTallerEnTaller.idOrdenTaller, ordenTallerEnTaller.refacciones);
                return ejecutado;
            }
        }

        public OrdenTallerEnTaller obtenerTallerEnTaller(long idOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                OrdenTallerEnTaller enTaller = conexion.QueryFirstOrDefault<OrdenTallerEnTaller>(consultaCamion.obtenerTallerEnTaller().ToString(), new { idOrdenTaller });
                if (enTaller != null)
                {
                    // Both lists are read only when the stage row exists; the fault filter leaves
                    // out work-order faults of the same order.
                    enTaller.fallas = fallas(conexion, idOrdenTaller, OrigenFallaOrdenTaller.FLUJO_EN_TALLER);
                    enTaller.refacciones = refacciones(conexion, idOrdenTaller);
                }
                return enTaller;
            }
        }

        public int guardarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // Finished and delivered stages have no child lists: only the row is written and
                // its new id copied back.
                int ejecutado = conexion.Execute(consultaCamion.guardarTallerFinalizado().ToString(), ordenTallerFinalizado);
                ordenTallerFinalizado.idOrdenTallerFinalizado = conexion.ultimoId<int>();
                return ejecutado;
            }
        }

        public int actualizarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaCamion.actualizarTallerFinalizado().ToString(), ordenTallerFinalizado);
            }
        }

        public OrdenTallerFinalizado obtenerTallerFinalizado(long idOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<OrdenTallerFinalizado>(consultaCamion.obtenerTallerFinalizado().ToString(), new { idOrdenTaller });
            }
        }

        public int guardarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                int ejecutado = conexion.Execute(consultaCamion.guardarTallerEntregado().ToString(), ordenTallerEntregado);
                ordenTallerEntregado.idOrdenTallerEntregado = conexion.ultimoId<int>();
                return ejecutado;
            }
        }

        public int actualizarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaCamion.actualizarTallerEntregado().ToString(), ordenTallerEntregado);
            }
        }

        public OrdenTallerEntregado obtenerTallerEntregado(long idOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<OrdenTallerEntregado>(consultaCamion.obtenerTallerEntregado().ToString(), new { idOrdenTaller });
            }
        }

        public List<FallaGeneralTaller> fallasTaller(string[] codigosFalla)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion())
            {
                // Uses the parameterless obtenerConexion overload and passes an empty code with
                // the code array. No Dapper parameters are sent, so the codes reach the database
                // only through the built query text.
                return conexion.Query<FallaGeneralTaller>(consultaCamion.fallasTaller("", codigosFalla).ToString()).ToList();
            }
        }

        public FallaGeneralTaller fallaPorCodigo(string codigoFalla, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Null when no fault matches codigoFalla.
                return conexion.QueryFirstOrDefault<FallaGeneralTaller>(consultaCamion.fallasTaller(codigoFalla).ToString());
            }
        }

        public int guardarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // An idFallaGeneralTaller of 0 marks a new fault: the builder receives the id to
                // choose its statement, and only then, if a row changed, is ultimoId copied back.
                // A fault with id 7 keeps 7.
                int ejecutado = conexion.Execute(consultaCamion.guardarFallaTaller(fallaGeneralTaller.idFallaGeneralTaller).ToString(), fallaGeneralTaller);
                if (ejecutado > 0 && fallaGeneralTaller.idFallaGeneralTaller == 0)
                {
                    fallaGeneralTaller.idFallaGeneralTaller = conexion.ultimoId<int>();
                }
                return ejecutado;
            }
        }

        public int eliminarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.Execute(consultaCamion.eliminarFallaTaller().ToString(), fallaGeneralTaller);
            }
        }

        public DataTable ordenesTaller(DateTime fechaInicio, DateTime fechaFin, EstatusOrdenTaller estatus, TipoOrdenTaller tipoOrdenTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            using (IDataReader lector = conexion.ExecuteReader(consultaCamion.ordenesTaller(estatus, tipoOrdenTaller).ToString(),
                new { fechaInicio = fechaInicio.ToString("yyyy-MM-dd"), fechaFin = fechaFin.ToString("yyyy-MM-dd"), estatus, tipoOrdenTaller }))
            {
                DataTable ordenes = new DataTable();
                // Load drains the reader; the reader is disposed before the connection by the
                // using order.
                ordenes.Load(lector);
                return ordenes;
            }
        }

        public ReporteLogisticaTaller guardarReporteLogisticaTaller(ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                conexion.Open();
                // Reads the next consecutivo, inserts with it, then copies ultimoId back, all on
                // one open connection; the same instance is returned with both values filled in.
                reporteLogisticaTaller.consecutivo = conexion.ExecuteScalar<int>(consultaCamion.siguienteReporteLogisticaTaller().ToString());
                conexion.Execute(consultaCamion.guardarReporteLogisticaTaller().ToString(), reporteLogisticaTaller);
                reporteLogisticaTaller.idReporteLogisticaTaller = conexion.ultimoId<int>();
                return reporteLogisticaTaller;
            }
        }

        public ReporteLogisticaTaller obtenerReporteLogisticaTaller(int idReporteLogisticaTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                return conexion.QueryFirstOrDefault<ReporteLogisticaTaller>(consultaCamion.obtenerReporteLogisticaTaller().ToString(), new { idReporteLogisticaTaller });
            }
        }

        public int asignarOrdenTaller(long idOrdenTaller, ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion)
        {
            using (MySqlConnection conexion = Conexion.obtenerConexion(tipoConexion))
            {
                // Sends only the report's estatus, audit fields and id together with
                // idOrdenTaller; returns the affected-row count.
                return conexion.Execute(consultaCamion.asignarOrdenTaller().ToString(), new
                {
                    reporteLogisticaTaller.estatus,
                    idOrdenTaller,
                    reporteLogisticaTaller.usuarioModificacion,
                    reporteLogisticaTaller.fechaModificacion,
                    reporteLogisticaTaller.idReporteLogisticaTaller
                });
            }
        }

        /// <summary>
        /// Starts from all top-level properties of the order and adds lugar as the integer value of
        /// lugarRevision; insert and update both use it, so both statements see the same parameter
        /// names.
        /// </summary>
        private static DynamicParameters parametrosOrden(OrdenTaller ordenTaller)
        {
            DynamicParameters parametros = new DynamicParameters(ordenTaller);
            parametros.Add("lugar", (int)ordenTaller.lugarRevision);
            return parametros;
        }

        private void guardarFallas(MySqlConnection conexion, long idOrdenTaller, List<FallaGeneralTaller> fallas, OrigenFallaOrdenTaller origen)
        {
            // The lifted comparison is false for a null list, so null and empty both skip the
            // command. The statement text is built from the list; only the order id and origen go
            // as parameters.
            if (fallas?.Count > 0)
            {
                conexion.Execute(consultaCamion.guardarFallasOrdenTaller(fallas).ToString(), new { idOrdenTaller, origen });
            }
        }

        private void guardarRefacciones(MySqlConnection conexion, long idOrdenTaller, List<RefaccionEnTaller> refacciones)
        {
            if (refacciones?.Count > 0)
            {
                // Same null and empty rule as guardarFallas; idOrdenTaller is the only parameter.
                conexion.Execute(consultaCamion.guardarRefaccionesTaller(refacciones).ToString(), new { idOrdenTaller });
            }
        }

        private List<FallaGeneralTaller> fallas(MySqlConnection conexion, long idOrdenTaller, OrigenFallaOrdenTaller origen)
        {
            // Reads every fault of the order and filters by origen in memory, so one query serves
            // both ORDEN_TRABAJO and FLUJO_EN_TALLER callers.
            return conexion.Query<FallaGeneralTaller>(consultaCamion.obtenerFallas().ToString(), new { idOrdenTaller }).Where(f => f.origen == origen).ToList();
        }

        /// <summary>
        /// Refacciones de la orden; la cantidad leída queda como cantidadAnterior para el ajuste de la siguiente vez que se guarden
        /// </summary>
        private List<RefaccionEnTaller> refacciones(MySqlConnection conexion, long idOrdenTaller)
        {
            List<RefaccionEnTaller> refacciones = conexion.Query<RefaccionEnTaller>(consultaCamion.obtenerRefacciones().ToString(), new { idOrdenTaller }).ToList();
            // A part read with cantidad 3 leaves here with cantidadAnterior 3; if cantidad is
            // later set to 5, the list handed to guardarRefacciones holds 5 beside 3.
            refacciones.ForEach(r => r.cantidadAnterior = r.cantidad);
            return refacciones;
        }

        /// <summary>
        /// Fila de ConsultaCamion.ordenes(): el camión y el lugar van a sus propiedades de la orden
        /// </summary>
        private class OrdenTallerLeida : OrdenTaller
        {
            /// <summary>
            /// camion is created before any column is mapped, because the idCamion and descripcion
            /// setters write into it and would throw on a null camion.
            /// </summary>
            public OrdenTallerLeida()
            {
                camion = new Camion();
            }
            /// <summary>
            /// Write-only properties: Dapper matches the idCamion, descripcion and lugar columns to
            /// them by name, and they forward each value into the order.
            /// </summary>
            public long idCamion { set { camion.idCamion = value; } }
            public string descripcion { set { camion.descripcion = value; } }
            public LugarRevision lugar { set { lugarRevision = value; } }
        }
    }
}
