using System;
using System.Collections.Generic;
using Common.Objetos;
using Common.ValueObjects;
using Common.Views;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene datos del Cliente.
    /// </summary>
    public class Cliente
    {
        public long idCliente { get; set; }
        public Persona persona { get; set; }
        public string telefono { get; set; }
        public string celular { get; set; }
        public string recibe { get; set; }
        public string alerta { get; set; }
        public SegmentoCliente segmentoCliente { get; set; }
        public string correo { get; set; }
        public EstatusEntidad estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Null until assigned, like cotizaciones and datosFiscales, so check before enumerating.
        /// </summary>
        public IEnumerable<Telefono> telefonos { get; set; }
        public bool aplicaCredito { get; set; }
        public double creditoMaximo { get; set; }
        public bool tieneIncidencia { get; set; }
        public double saldoFavor { get; set; }
        public DatosFiscales datosFiscales { get; set; }
        /// <summary>
        ///     Propiedad que se utilizara unicamente para alta de empleado cliente.
        /// </summary>
        public bool altaEmpleadoCliente { get; set; }
        /// <summary>
        ///     Identificador del empleado que es guardado conjuntamente con el cliente.
        /// </summary>
        public long idEmpleado { get; set; }
        /// <summary>
        ///     Super entidad utilizada para los casos de empleado cliente.
        /// </summary>
        public EmpleadoCliente empleadoCliente { get; set; }
        /// <summary>
        /// lista de cotizaciones vigentes del cliente
        /// </summary>
        public List<CotizacionesVigentesDTO> cotizaciones { get; set; }
        /// <summary>
        /// Readonly instance field, not a property. Each Cliente gets its own copy at construction,
        /// an object initializer cannot set it, and code that reflects only over properties will
        /// not see it.
        /// </summary>
        public readonly string CODIGO_MODELO = "15";
    }
}
