using Common.ValueObjects;
using System;

namespace Common.Entities
{
    /// <summary>
    /// Extra day for an employee. empleado and empleadoStr are separate properties, and so are
    /// fechaNomina and fechaNominaStr. Nothing in this class keeps either pair in step, so setting
    /// one leaves the other unchanged. sucursal and movimientoSucursal stay null until assigned.
    /// Unset dates read as DateTime.MinValue.
    /// </summary>
    public class DiaExtra
    {
        /// <summary>
        /// Model code "95". Each instance has one copy, set at construction.
        /// </summary>
        public readonly string CODIGO_MODELO = "95";        
        #region Propiedades

        /// <summary>
        /// Identificador del día extra
        /// </summary>
        public long idDiaExtra { get; set; }
        /// <summary>
        /// Empleado a quien se le agregó el día extra
        /// </summary>
        public Empleado empleado { get; set; }
        /// <summary>
        /// Empleado a quien se le agregó el día extra
        /// </summary>
        public string empleadoStr { get; set; }
        /// <summary>
        /// Día extra que se agregó al empleado
        /// </summary>
        public DateTime fechaDiaExtra { get; set; }
        /// <summary>
        /// Monto del día extra
        /// </summary>
        public double monto { get; set; }
        /// <summary>
        /// Sucursal en la que se agregó el día extra
        /// </summary>
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// Comentarios referentes al día extra
        /// </summary>
        public string comentarios { get; set; }
        /// <summary>
        /// Estatus del día extra
        /// </summary>
        public EstatusDiaExtra estatus { get; set; }
        /// <summary>
        /// fecha nómina a la cual se agregará el día
        /// </summary>
        public DateTime fechaNomina { get; set; }
        /// <summary>
        /// fecha nómina a la cual se agregará el día
        /// </summary>
        public string fechaNominaStr { get; set; }
        /// <summary>
        /// Usuario que realizó la acción
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha en la que se realizó la acción
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Fecha en la que se actualizó la acción
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Usuario que realizó el cambio
        /// </summary>
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Movimiento de la sucursal
        /// </summary>
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Usuario del corte que realizó el día extra
        /// </summary>
        public string usuarioCorte { get; set; }
        #endregion
    }
}
