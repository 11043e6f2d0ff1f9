/*
 * Saves and reads employee acquisitions through IRepositorioAdquisicionEmpleado, passing the
 * model's tipoConexion on each call. A successful save then has AjustesAlmacenModelo write the
 * matching warehouse movements for the same acquisition, one step after the other.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class AdquisicionEmpleadoModelo : ModoConexion
    {
        private IRepositorioAdquisicionEmpleado repositorioAdquisicionEmpleado;

        public AdquisicionEmpleadoModelo()
        {
            repositorioAdquisicionEmpleado = new RepositorioAdquisicionEmpleado();
        }

        public long guardar(AdquisicionEmpleado adquisicionEmpleado)
        {
            long ejecutado = 0;
            // An id of 0 marks a new acquisition and takes the insert path. Any other id updates
            // the existing record.
            if (adquisicionEmpleado.idAdquisicionEmpleado == 0)
            {
                ejecutado = repositorioAdquisicionEmpleado.entityAdd(adquisicionEmpleado, this.tipoConexion);
            }else {
                ejecutado = repositorioAdquisicionEmpleado.entityUpdate(adquisicionEmpleado, this.tipoConexion);
            }
            // Warehouse movements are written only when the repository reports a positive result.
            // A result of 0 or less is returned without touching stock.
            if (ejecutado > 0)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosAdquisicion(adquisicionEmpleado);

            }

            return ejecutado;
        }
        
        public IEnumerable<AdquisicionEmpleado> listadoAdquisicion(long idEmpleado, EstatusAdquisicion estatusAdquisicion)
        {
            return repositorioAdquisicionEmpleado.listadoAdquisicion(idEmpleado, estatusAdquisicion, this.tipoConexion);
        }

        public AdquisicionEmpleado buscarAdquisicionPorId(long idAdquisicionEmpleado)
        {
            return repositorioAdquisicionEmpleado.buscarAdquisicionPorId(idAdquisicionEmpleado, this.tipoConexion);
        }
    }
}
