/*
 * Holds a user account: login name, password, failed attempts, status, linked employee, permission
 * and branch lists, and audit data. Values are only stored here; the class holds no logic.
 */
using System;
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos del Usuario.
    /// </summary>
    public class Usuario
    {
        public long idUsuario { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public int intentos { get; set; }
        public EstatusEntidad estatus { get; set; }
        public Empleado empleado { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public bool actualizarPassword { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public string tipoPermiso { get; set; }
        public string usuarioBase { get; set; }
        /// <summary>
        /// permisos and sucursales are string lists that stay null until assigned, so callers must
        /// create them before adding items.
        /// </summary>
        public List<string> permisos { get; set; }
        public List<string> sucursales { get; set; }
        public string clavePersonal { get; set; }
        public string empleadoStr { get; set; }
        public readonly string CODIGO_MODELO = "14";
        public string filtro { get; set; }
    }
}
