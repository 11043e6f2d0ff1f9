/*
 * Carries a requisition raised from an origin document, with origin and destination sucursal and
 * area, its product lines, status, print count, and the driver and truck assigned.
 */
#region Using
using System;
using System.Collections.Generic;

using Common.ValueObjects; 
#endregion

namespace Common.Entities
{
    public class Requisicion
    {
        public long idRequisicion { get; set; }
        public int consecutivo { get; set; }
        public OrigenRequisicion origen { get; set; }
        public long idOrigen { get; set; }
        public int consecutivoOrigen { get; set; }
        public DateTime fechaOrigen { get; set; }
        public Sucursal sucursalOrigen { get; set; }
        public Area areaOrigen { get; set; }
        public Sucursal sucursalDestino { get; set; }
        public Area areaDestino { get; set; }
        public string solicita { get; set; }
        /// <summary>
        /// fechaRequerida is not compared with fechaOrigen or fechaCreacion, and an unset one reads
        /// as DateTime.MinValue.
        /// </summary>
        public DateTime fechaRequerida { get; set; }
        public EstatusRequisicion estatus { get; set; }
        public string comentarios { get; set; }
        public string comentariosEstatus { get; set; }
        public string usuarioCreacion { get; set; }
        public Sucursal sucursal { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public readonly string CODIGO_MODELO = "32";

        public IEnumerable<ProductoRequisicion> productosRequisicion { get; set; }
        /// <summary>
        /// mensajeValidacion is a plain string the caller fills; the class runs no validation of
        /// its own.
        /// </summary>
        public string mensajeValidacion { get; set; }
        /// <summary>
        /// numeroImpresion is an int that stays 0 until assigned.
        /// </summary>
        public int numeroImpresion { get; set; }
        public Empleado chofer { get; set; }
        public Camion camion { get; set; }
    }
}
