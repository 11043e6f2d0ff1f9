/*
 * Holds one movement within a Nomina for an Empleado: a concept code and description, a date, an
 * amount, a reference, a PeriodoSemanas and a TipoMovimientoFinanciero mode. monto and modo are
 * separate fields, and nothing here fixes a sign on monto from the mode.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class MovimientoNomina
    {
        public readonly string CODIGO_MODELO = "88";
        public long idMovimientoNomina { get; set; }
        public Nomina nomina { get; set; }
        public Empleado empleado { get; set; }
        public string codigoConcepto { get; set; }
        public string descripcionConcepto { get; set; }
        public DateTime fechaMovimiento { get; set; }
        public double monto { get; set; }
        public string referencia { get; set; }
        public PeriodoSemanas periodoSemanas { get; set; }
        public string comentarios { get; set; }
        /// <summary>
        /// codigoModelo is an int, unlike the string CODIGO_MODELO fields on the entities here, so
        /// matching the two needs a conversion.
        /// </summary>
        public int codigoModelo { get; set; }
        public long idModelo { get; set; }
        /// <summary>
        /// ventanaMovimientosStr is an int, and nothing here keeps it in step with the bool beside
        /// it.
        /// </summary>
        public bool ventanaMovimientos { get; set; }
        public int ventanaMovimientosStr { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public TipoMovimientoFinanciero modo { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
