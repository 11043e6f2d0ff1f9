/*
 * Holds one record for an Empleado with an amount, a discount amount, a remaining amount, a
 * TipoDescuentoPrestamo, start and end dates, two PeriodoSemanas values, an authorizer, comments,
 * an EstatusPrestamo and its movement list. No code here derives montoRestante from monto and the
 * movements, or checks that fechaInicio precedes fechaFin.
 */
using System;
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    public class Prestamo
    {
        public readonly string CODIGO_MODELO = "89";
        public long idPrestamo { get; set; }
        public Empleado empleado { get; set; }
        public string empleadoStr { get; set; }
        public DateTime fechaPrestamo { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public double monto { get; set; }
        public double montoDescuento { get; set; }
        public double montoRestante { get; set; }
        public TipoDescuentoPrestamo tipoDescuento { get; set; }
        public PeriodoSemanas periodoSemanas { get; set; }
        public PeriodoSemanas periodoActual { get; set; }
        public Sucursal sucursal { get; set; }
        public string autoriza { get; set; }
        public string comentarios { get; set; }
        public EstatusPrestamo estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Null until assigned, so readers must check it before iterating.
        /// </summary>
        public List<MovimientoPrestamo> movimientos { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Flags with no behavior here; their effect depends on the code that reads them.
        /// </summary>
        public bool soloActualizarEstatus { get; set; }
        public bool omitirMovimientos { get; set; }
    }
}
