/*
 * Holds a Cliente's saldoActual, its movement history and a MovimientoSucursal.
 */
#region Using

using System;
using System.Collections.Generic;
#endregion

namespace Common.Entities
{
    public class SaldoFavor
    {
        public long idSaldoFavor { get; set; }
        public Cliente cliente { get; set; }
        public double saldoActual { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public readonly string CODIGO_MODELO = "34";
        /// <summary>
        /// saldoActual is not recomputed from movimientos; the two can differ unless the caller
        /// keeps them aligned.
        /// </summary>
        public IEnumerable<MovimientosSaldoFavor> movimientos { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
