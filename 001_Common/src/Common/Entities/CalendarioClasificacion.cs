/*
 * Holds one record with a date range from fechaInicial to fechaFinal, an execution date, a branch
 * id, a percentage and text, plus creation and modification stamps. Nothing here checks that the
 * range is ordered.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class CalendarioClasificacion
    {
        public OpcionesReporte opcion { get; set; }
        public int idCalendarioClasificacion { get; set; }
        public DateTime fechaInicial { get; set; }
        public DateTime fechaFinal { get; set; }
        public DateTime fechaEjecucion { get; set; }
        public string maquina { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public long idSucursal { get; set; }
        /// <summary>
        /// A double with no range enforced by this class.
        /// </summary>
        public double porcentaje { get; set; }
        public string textoClasificacion { get; set; }
    }
}
