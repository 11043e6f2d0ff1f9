/*
 * Saves, finds and reports on production orders, and applies surtido or cancellation to them. For
 * surtido, warehouse movements are first written through AjustesAlmacenModelo, and the production
 * is updated only after they succeed. This makes the status change depend on the movements being
 * recorded.
 */
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;

namespace Domain.Models
{
    public class ProduccionModelo : ModoConexion
    {
        private IRepositorioProduccion repositorioProduccion;

        public ProduccionModelo()
        {
            repositorioProduccion = new RepositorioProduccion();
        }

        public long guardar(Produccion produccion)
        {
            long ejecutado = 0;
            // Only new productions (id 0) are saved. A non-zero id returns 0 with no update.
            if (produccion.idProduccion == 0)
            {
                ejecutado=repositorioProduccion.entityAdd(produccion, this.tipoConexion);
            }
            return ejecutado;
        }

        public Produccion buscarProduccion(int consecutivo)
        {
           
            return repositorioProduccion.buscarProduccion(consecutivo, this.tipoConexion);
        }

        public Produccion surtirCancelarProduccion(Produccion produccion)
        {
            int ejecutado = 0;
            if(produccion.estatus == EstatusOrden.SURTIDA)
            {
                AjustesAlmacenModelo ajustesAlmacen = new AjustesAlmacenModelo();
                ejecutado = ajustesAlmacen.guardarMovimientosProduccion(produccion);
            }
            // A SURTIDA production is updated only when its movements return a positive count,
            // while a CANCELADA one is updated with no movements at all. Any other status, or
            // movements that fail, returns the same object unchanged.
            if (ejecutado>0||produccion.estatus == EstatusOrden.CANCELADA)
                return repositorioProduccion.surtirCancelarProduccion(produccion, this.tipoConexion);
            return produccion;
        }

        public List<ProduccionReporte> reporte(DateTime fechaInicio, DateTime fechaFin)
        {
            return repositorioProduccion.reporte(fechaInicio, fechaFin, this.tipoConexion);
        }

        public DataTable reporteExportar(DateTime fechaInicio, DateTime fechaFin)
        {
            // Uses the repository's reporte overload that takes no connection type, returning a
            // DataTable for export instead of the typed list.
            return repositorioProduccion.reporte(fechaInicio, fechaFin);
        }
    }
}
