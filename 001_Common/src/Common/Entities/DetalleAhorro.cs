using System;

namespace Common.Entities
{
    /// <summary>
    /// One savings movement. montoInicial, montoAhorro and montoFinal are independent properties.
    /// Nothing here computes montoFinal from the other two, so whoever fills them must keep them
    /// consistent.
    /// </summary>
    public class DetalleAhorro
    {
        /// <summary>
        /// Model code "88". Each instance carries its own copy.
        /// </summary>
        public readonly string CODIGO_MODELO = "88";        

        #region propiedades
        /// <summary>
        /// Identificador del movimiento de ahorro
        /// </summary>
        public long idDetalleAhorro { get; set; }
        /// <summary>
        /// Identificador del ahorro
        /// </summary>
        public long idAhorro { get; set; }
        /// <summary>
        /// Monto del ahorro (periodo actual)
        /// </summary>
        public double montoInicial { get; set; }
        /// <summary>
        /// Monto del ahorro a depositar
        /// </summary>
        public double montoAhorro { get; set; }
        /// <summary>
        /// Monto del ahorro (periodo actual) (actualizado)
        /// </summary>
        public double montoFinal { get; set; }
        /// <summary>
        /// Nómina del movimiento
        /// </summary>
        public Nomina nomina { get; set; }
        /// <summary>
        /// Comentarios del movimiento
        /// </summary>
        public string comentarios { get; set; }
        /// <summary>
        /// Usuario que creó el cobro
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha en la que se creó el cobro
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Identificador del movimiento de nómina
        /// </summary>
        public long idMovimientoNomina { get; set; }
        #endregion
    }
}
