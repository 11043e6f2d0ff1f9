using Common.ValueObjects;
using System;

namespace Common.Entities
{
    /// <summary>
    /// Vacation or sick-leave record. modo tells which one it is. empleado and empleadoStr form one
    /// separate pair, and fechaReincorporacion and fechaReincorporacionStr form another. This class
    /// never synchronises either pair. fechaInicio and fechaFin are not checked for order, so
    /// fechaFin can precede fechaInicio. soloActualizarEstatus is only a flag here, and this class
    /// does not act on it.
    /// </summary>
    public class VacacionesIncapacidad
    {
        /// <summary>
        /// Model code "94". Each instance holds one copy.
        /// </summary>
        public readonly string CODIGO_MODELO = "94";
        #region propiedades
        /// <summary>
        /// Identificador de las vacaciones / incapacidad
        /// </summary>
        public long idVacacionesIncapacidad { get; set; }
        /// <summary>
        /// Empleado de las vacaciones / incapacidad
        /// </summary>
        public Empleado empleado { get; set; }
        /// <summary>
        /// Empleado de las vacaciones / incapacidad
        /// </summary>
        public string empleadoStr { get; set; }
        /// <summary>
        /// Código nómina del concepto
        /// </summary>
        public string codigoConcepto { get; set; }
        /// <summary>
        /// Descripción del concepto
        /// </summary>
        public string concepto { get; set; }
        /// <summary>
        /// Fecha en la que se tramitaron las vacaciones / incapacidad
        /// </summary>
        public DateTime fechaSolicitud { get; set; }
        /// <summary>
        /// Fecha en la que se pagará nómina
        /// </summary>
        public DateTime fechaPago { get; set; }
        /// <summary>
        /// Fecha de inicio
        /// </summary>
        public DateTime fechaInicio { get; set; }
        /// <summary>
        /// Fecha de fin
        /// </summary>
        public DateTime fechaFin { get; set; }
        /// <summary>
        /// Monto pagado
        /// </summary>
        public double monto { get; set; }
        /// <summary>
        /// Modo del pago, ya sea Vacaciones o Incapacidad
        /// </summary>
        public ModoVacacionesIncapacidad modo { get; set; }
        /// <summary>
        /// Sucursal
        /// </summary>
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// Nombre de la persona que autoriza el pago
        /// </summary>
        public string autoriza { get; set; }
        /// <summary>
        /// Comentario sobre las incapacidades / vacaciones
        /// </summary>
        public string comentarios { get; set; }
        /// <summary>
        /// Estatus de las vacaciones / incapacidad
        /// </summary>
        public EstatusVacacionesIncapacidades estatus { get; set; }
        /// <summary>
        /// Usuario de creación
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha de creación
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Fecha de modificación
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Usuario que realizó la modifiación
        /// </summary>
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Movimiento de la sucursal
        /// </summary>
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Indica si el pago solo se actualiza (codigo del concepto no se actualiza, ya que fue borrado del archivo)
        /// </summary>
        public bool soloActualizarEstatus { get; set; }
        /// <summary>
        /// Fecha de reincorporación
        /// </summary>
        public DateTime fechaReincorporacion { get; set; }
        /// <summary>
        /// Fecha de reincorporación
        /// </summary>
        public string fechaReincorporacionStr { get; set; }
        #endregion
    }
}
