/*
 * Stores one employee: identity through persona, branch, position, category, area, pay figures and
 * audit data. Pay amounts such as sueldo, ajuste, montoFalta and montoInfonavit are plain doubles
 * that this class neither checks against the Categoria limits nor combines.
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    public class Empleado
    {
        #region PROPIEDADES

        public long idEmpleado { get; set; }
        public string codigo { get; set; }
        public Persona persona { get; set; }
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// Uses EstatusEmpleado, not the EstatusEntidad that most other catalogs here use, so
        /// status values cannot be swapped between employees and those entities.
        /// </summary>
        public EstatusEmpleado estatus { get; set; }
        public string telefono { get; set; }
        public string celular { get; set; }
        public Puesto puesto { get; set; }
        public Categoria categoria { get; set; }
        public string seguroSocial { get; set; }
        public double sueldo { get; set; }
        /// <summary>
        /// Stays at DateTime.MinValue when unset, as do the other DateTime properties.
        /// </summary>
        public DateTime fechaIngreso { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public Area area { get; set; }
        public double ajuste { get; set; }
        public double montoFalta { get; set; }
        public double montoFaltaJustificada { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public EmpleadoCliente empleadoCliente { get; set; }
        public string nacionalidad { get; set; }
        public double montoInfonavit { get; set; }
        public bool procesarInfonavit { get; set; }
        public string clavePersonal { get; set; }
        public string atiende { get; set; }
        public bool realizaEntregas { get; set; }
        public readonly string CODIGO_MODELO = "10";

        #endregion
    }
}
