/*
 * Carries one movement on a SaldoFavor with montoInicial, monto, montoFinal, its origin, folio and
 * audit fields, all as settable properties with no validation.
 */
#region Using
using System;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class MovimientosSaldoFavor
    {
        public long idMovimientoSaldoFavor { get; set; }
        public long idSaldoFavor { get; set; }
        public TipoMovimientoFinanciero tipo { get; set; }
        public OrigenMovimientoFinanciero origen { get; set; }
        public DateTime fechaOrigen { get; set; }
        public Sucursal sucursal { get; set; }
        public int folio { get; set; }
        public string comentarios { get; set; }
        public double montoInicial { get; set; }
        public double monto { get; set; }
        /// <summary>
        /// montoFinal is not computed from montoInicial and monto; the caller assigns all three.
        /// </summary>
        public double montoFinal { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public readonly string CODIGO_MODELO = "41";
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
