/*
 * Manages holidays: saving by insert or update, listing by year, finding one by id or by date, and
 * replaying records that arrive from synchronization. Both save paths also record the holiday's
 * MovimientoSucursal. guardar uses that model's default connection for it, while
 * guardaMigradoDescargado picks Local or Portal from the movement's status. validaExistente
 * supports the replay path by checking whether an id is already stored.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;

namespace Domain.Models
{
    public class DiaFestivoModelo : ModoConexion
    {
        private IRepositorioDiaFestivo repositorioDiaFestivo;

        public DiaFestivoModelo()
        {
            repositorioDiaFestivo = new RepositorioDiaFestivo();
        }

        public long guardar(DiaFestivo diaFestivo)
        {
            long ejecutado = 0;
            // Id 0 means insert, anything else means update.
            if(diaFestivo.idDiaFestivo == 0)
            {
                ejecutado = repositorioDiaFestivo.entityAdd(diaFestivo, this.tipoConexion);
            }else
            {
                ejecutado = repositorioDiaFestivo.entityUpdate(diaFestivo, this.tipoConexion);
            }

            // The movement is recorded only after a positive result from the repository.
            if (ejecutado > 0)
            {
                // ejecutado is never copied into idDiaFestivo, so after an insert the movement
                // gets whatever id the object itself carries at this point.
                diaFestivo.movimientoSucursal.idEntidad=diaFestivo.idDiaFestivo;
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.guardar(diaFestivo.movimientoSucursal);
            }
            return ejecutado;
        }

        public List<DiaFestivo> diasFestivos(int anio)
        {
            return this.repositorioDiaFestivo.diasFestivos(anio,this.tipoConexion);
        }

        /// <summary>
        /// metodo para obtener un dia festivo
        /// </summary>
        /// <param name="idDiaFestivo"></param>
        /// <param name="fecha"></param>
        /// <param name="buscarPorFecha"></param>
        /// <returns></returns>
        public DiaFestivo diaFestivo(long idDiaFestivo,DateTime fecha,bool buscarPorFecha)
        {
            return repositorioDiaFestivo.diaFestivo(idDiaFestivo, fecha, buscarPorFecha, this.tipoConexion);
        }

        public void guardaMigradoDescargado(DiaFestivo diaFestivo, TipoMovimiento tipoMovimiento)
        {

            // An INSERT is skipped when a holiday with the same id already exists, so replaying
            // one download twice adds no duplicate. Every other movement type updates
            // unconditionally.
            if (tipoMovimiento.Equals(TipoMovimiento.INSERT))
            {
                //valida si existe en la bd
                if (!validaExistente(diaFestivo.idDiaFestivo))
                {
                    repositorioDiaFestivo.entityAdd(diaFestivo, this.tipoConexion);
                }
            }
            else
            {
                repositorioDiaFestivo.entityUpdate(diaFestivo, this.tipoConexion);
            }
            // The movement is saved even when the insert was skipped. Status MIGRADO sends it to
            // the Local connection, and any other status sends it to Portal.
            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            movimientoSucursalModelo.tipoConexion = diaFestivo.movimientoSucursal.estatus == (int)TipoMovimientoHistorico.MIGRADO ? TipoConexion.Local : TipoConexion.Portal;
            movimientoSucursalModelo.guardar(diaFestivo.movimientoSucursal);
        }

        private bool validaExistente(long idDiaFestivo)
        {
            // Passes false for buscarPorFecha to ask for a lookup by id. Existence is judged only
            // by whether the result is non-null.
            DiaFestivo diaFestivo = repositorioDiaFestivo.diaFestivo(idDiaFestivo,DateTime.Now, false, tipoConexion);
            if (diaFestivo == null)
            {
                return false;
            }
            else
            {

                return true;
            }
        }

    }
}
