/*
 * Carries a Cliente with creditoActual, creditoMaximo, its movimientos, pagos, ids in
 * creditosProcesar and a MovimientoSucursal, all as plain settable properties with no checks
 * between them.
 */
#region Using
using System;
using System.Collections.Generic;
#endregion

namespace Common.Entities
{
    public class Credito
    {
        public long idCredito { get; set; }
        public Cliente cliente { get; set; }
        public double creditoActual { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// A readonly instance field set to a fixed string, so every instance has it, it cannot be
        /// reassigned after construction, and reflection over properties alone will not find it.
        /// </summary>
        public readonly string CODIGO_MODELO = "37";
        public IEnumerable<MovimientosCredito> movimientos { get; set; }

        public double creditoMaximo { get; set; }
        public List<long> creditosProcesar { get; set; }
        public List<Pago> pagos { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
