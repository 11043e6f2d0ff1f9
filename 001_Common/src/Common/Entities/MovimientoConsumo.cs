using Common.ValueObjects;
using System;

namespace Common.Entities
{
    /// <summary>
    /// Consumption movement. It has the same shape as MovimientoPrestamo, plus codigoConcepto.
    /// </summary>
    public class MovimientoConsumo : ICloneable
    {
            /// <summary>
            /// Model code "92". It is fixed per instance, and Clone copies it.
            /// </summary>
            public readonly string CODIGO_MODELO = "92";
        

        #region Propiedades
        /// <summary>
        /// Identificador del movimiento del consumo
        /// </summary>
        public long idMovimientoConsumo { get; set; }
        /// <summary>
        /// Identificador del consumo
        /// </summary>
        public long idConsumo { get; set; }
        /// <summary>
        /// Código del concepto de nómina
        /// </summary>
        public string codigoConcepto { get; set; }
        /// <summary>
        /// Monto del préstamo (periodo actual)
        /// </summary>
        public double montoInicial { get; set; }
        /// <summary>
        /// Monto del préstamo a cobrar
        /// </summary>
        public double montoCobrar { get; set; }
        /// <summary>
        /// Monto del préstamo (periodo actual) (actualizado)
        /// </summary>
        public double montoFinal { get; set; }
        /// <summary>
        /// Periodo inicial del préstamo
        /// </summary>
        public PeriodoSemanas periodoInicial { get; set; }
        /// <summary>
        /// Periodo final del préstamo
        /// </summary>
        public PeriodoSemanas periodoFinal { get; set; }
        /// <summary>
        /// Fecha inicial del préstamo
        /// </summary>
        public DateTime fechaInicial { get; set; }
        /// <summary>
        /// Fecha final del préstamo
        /// </summary>
        public DateTime fechaFinal { get; set; }
        /// <summary>
        /// Descripción del préstamo
        /// </summary>
        public string descripcion { get; set; }
        /// <summary>
        /// Estatus del préstamo
        /// </summary>
        public EstatusMovimientoPrestamoAhorro estatus { get; set; }
        /// <summary>
        /// Usuario que creó el préstamo
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha en la que se creó el préstamo
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Fecha en la que se modificó el préstamo
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Usuario que modificó el préstamo
        /// </summary>
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Movimiento de la sucursal
        /// </summary>
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Indica si se puede editar o no, 1 - se puede editar, 0 - no se puede editar
        /// </summary>
        public int modificar { get; set; }
        /// <summary>
        /// Monto original antes de hacer cualquier cobro
        /// </summary>
        public double montoOriginal { get; set; }
        /// <summary>
        /// Identificador que hace que se pueda borrar o editar el préstamo desde las pestañas genéricas
        /// </summary>
        public long idMovimiento { get {
                // Read-only alias of idMovimientoConsumo. It has no setter, so assign
                // idMovimientoConsumo instead, and the alias follows.
                return idMovimientoConsumo;
            } }

        /// <summary>
        /// Returns object, so callers must cast the result back to MovimientoConsumo.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. Any member of a reference type is shared with
            // the original, so changing that object through the clone also changes it for the
            // original. Strings and value-type members are independent.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
