/*
 * Coordinates workshop orders and their stage records: revision, in-workshop, finalized and
 * delivered. Each stage is saved by insert when its id is 0 and by update otherwise, with separate
 * repository methods for each path. The model also advances the order flow, maintains workshop
 * fault entries, and saves, reads and assigns logistics reports. Every repository call passes the
 * model's tipoConexion except fallasTaller. Only the in-workshop stage has a side effect: once it
 * is saved, AjustesTallerModelo records stock movements for that stage and its order.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;

namespace Domain.Models
{
    public class OrdenTallerModelo : ModoConexion
    {
        private IRepositorioOrdenTaller repositorioOrdenTaller;
        /// <summary>
        /// Created once per instance and reused by guardarTallerEnTaller. It is a separate
        /// ModoConexion, so changing this model's tipoConexion does not change the connection its
        /// movements use.
        /// </summary>
        AjustesTallerModelo ajustesTallerModelo = new AjustesTallerModelo();

        public OrdenTallerModelo()
        {
            repositorioOrdenTaller = new RepositorioOrdenTaller();
        }

        public long guardar(OrdenTaller ordenTaller)
        {

            // Insert or update is chosen by idOrdenTaller alone, and the repository's result is
            // returned unchanged.
            if (ordenTaller.idOrdenTaller == 0)
                return this.repositorioOrdenTaller.entityAdd(ordenTaller, this.tipoConexion);
            else
                return this.repositorioOrdenTaller.entityUpdate(ordenTaller, this.tipoConexion);

        }

        public List<OrdenTaller> ordenes(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, bool todosNoEntregados,bool incluirRapidos=false, TipoOrdenTaller tipoOrdenTaller= TipoOrdenTaller.TODOS)
        {
            return this.repositorioOrdenTaller.ordenes(idOrdenTaller, fechaInicio, fechaFin, todosNoEntregados,incluirRapidos, tipoOrdenTaller, this.tipoConexion);
        }

        /// <summary>
        /// Takes the order id as an int, while the other order lookups take a long.
        /// </summary>
        public List<ReporteLogisticaTaller> ordenesLogisticaTaller(int idOrdenTaller, DateTime fechaInicio, DateTime fechaFin)
        {
            return this.repositorioOrdenTaller.ordenesLogisticaTaller(idOrdenTaller, fechaInicio, fechaFin, this.tipoConexion);
        }

        /// <summary>
        /// The flow change is written by the repository, and this layer adds no checks of its own.
        /// </summary>
        public int avanzarFlujo(FlujoOrdenTaller flujoOrdenTaller)
        {
            return this.repositorioOrdenTaller.avanzarFlujo(flujoOrdenTaller, this.tipoConexion);
        }

        public FlujoOrdenTaller obtenerFlujoOrdenTaller(long idOrdenTaller)
        {
            return this.repositorioOrdenTaller.obtenerFlujoOrdenTaller(idOrdenTaller, this.tipoConexion);
        }

        /// <summary>
        /// Revision follows the same id-0 insert rule as guardar, but inserts and updates use
        /// different repository methods.
        /// </summary>
        public int guardarTallerRevision(OrdenTallerRevision ordenTallerRevision)
        {
            //Guarda
            if (ordenTallerRevision.idOrdenTallerRevision == 0)
                return this.repositorioOrdenTaller.guardarTallerRevision(ordenTallerRevision, this.tipoConexion);
            //Actualiza
            else
                return this.repositorioOrdenTaller.actualizarTallerRevision(ordenTallerRevision, this.tipoConexion);
        }

        public OrdenTallerRevision obtenerTallerRevision(long idOrdenTaller)
        {
            return this.repositorioOrdenTaller.obtenerTallerRevision(idOrdenTaller, this.tipoConexion);
        }


        public int guardarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller,OrdenTaller ordenTaller)
        {
            // Both branches overwrite this value. The check below relies on a positive repository
            // result to mean the stage was stored.
            int ejecutado = -1;
            //Guarda
            if (ordenTallerEnTaller.idOrdenTallerEnTaller == 0)
                ejecutado=this.repositorioOrdenTaller.guardarTallerEnTaller(ordenTallerEnTaller, this.tipoConexion);
            //Actualiza
            else
                ejecutado= this.repositorioOrdenTaller.actualizarTallerEnTaller(ordenTallerEnTaller, this.tipoConexion);
            // Stock movements are written only after a positive save result. The call is made on
            // every successful save, inserts and updates alike.
            if (ejecutado > 0)
            {
                ajustesTallerModelo.guardarMovimientosEnTaller(ordenTallerEnTaller, ordenTaller);
            }
            return ejecutado;
        }

        public OrdenTallerEnTaller obtenerTallerEnTaller(long idOrdenTaller)
        {
            return this.repositorioOrdenTaller.obtenerTallerEnTaller(idOrdenTaller, this.tipoConexion);
        }

        /// <summary>
        /// Finalized and delivered stages follow the same id-0 rule, with separate insert and
        /// update methods.
        /// </summary>
        public int guardarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado)
        {
            //Guarda
            if (ordenTallerFinalizado.idOrdenTallerFinalizado == 0)
                return this.repositorioOrdenTaller.guardarTallerFinalizado(ordenTallerFinalizado, this.tipoConexion);
            //Actualiza
            else
                return this.repositorioOrdenTaller.actualizarTallerFinalizado(ordenTallerFinalizado, this.tipoConexion);
        }

        public OrdenTallerFinalizado obtenerTallerFinalizado(long idOrdenTaller)
        {
            return this.repositorioOrdenTaller.obtenerTallerFinalizado(idOrdenTaller, this.tipoConexion);
        }

        public int guardarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado)
        {
            //Guarda
            if (ordenTallerEntregado.idOrdenTallerEntregado == 0)
                return this.repositorioOrdenTaller.guardarTallerEntregado(ordenTallerEntregado, this.tipoConexion);
            //Actualiza
            else
                return this.repositorioOrdenTaller.actualizarTallerEntregado(ordenTallerEntregado, this.tipoConexion);
        }

        public OrdenTallerEntregado obtenerTallerEntregado(long idOrdenTaller)
        {
            return this.repositorioOrdenTaller.obtenerTallerEntregado(idOrdenTaller, this.tipoConexion);
        }

        /// <summary>
        /// params allows any number of codes, including none. This is the only lookup here that
        /// passes no connection type.
        /// </summary>
        public List<FallaGeneralTaller> fallasTaller(params string[] codigosFalla)
        {
            return this.repositorioOrdenTaller.fallasTaller(codigosFalla);
        }

        public FallaGeneralTaller fallaPorCodigo(string codigoFalla)
        {
            return repositorioOrdenTaller.fallaPorCodigo(codigoFalla, tipoConexion);
        }

        /// <summary>
        /// Saving and deleting a fault entry both return the repository's int result as is.
        /// </summary>
        public int guardarFallaTaller(FallaGeneralTaller fallaGeneralTaller)
        {
            return repositorioOrdenTaller.guardarFallaTaller(fallaGeneralTaller, tipoConexion);
        }

        public int eliminarFallaTaller(FallaGeneralTaller fallaGeneralTaller)
        {
            return repositorioOrdenTaller.eliminarFallaTaller(fallaGeneralTaller, tipoConexion);
        }


        /// <summary>
        /// Returns an untyped DataTable filtered by date range, status and order type. Its columns
        /// come from the repository query.
        /// </summary>
        public DataTable ordenesTaller(DateTime fechaInicio,DateTime fechaFin, EstatusOrdenTaller estatus, TipoOrdenTaller tipoOrdenTaller)
        {
            return this.repositorioOrdenTaller.ordenesTaller(fechaInicio,fechaFin, estatus,tipoOrdenTaller, this.tipoConexion);
        }

        public ReporteLogisticaTaller guardarReporteLogisticaTaller(ReporteLogisticaTaller reporteLogisticaTaller)
        {
            return repositorioOrdenTaller.guardarReporteLogisticaTaller(reporteLogisticaTaller, this.tipoConexion);
        }

        public ReporteLogisticaTaller obtenerReporteLogisticaTaller(int idReporteLogisticaTaller)
        {
            return repositorioOrdenTaller.obtenerReporteLogisticaTaller(idReporteLogisticaTaller, tipoConexion);
        }

        /// <summary>
        /// Links an order to a logistics report, and the int result comes straight from the
        /// repository.
        /// </summary>
        public int asignarOrdenTaller(long idOrdenTaller, ReporteLogisticaTaller reporteLogisticaTaller)
        {
            return repositorioOrdenTaller.asignarOrdenTaller(idOrdenTaller, reporteLogisticaTaller, tipoConexion);
        }
    }
}
