using System;
using Common.Utils;
using Common.ValueObjects;

namespace Common.Entities
{
    ///<summary>
    /// Clase que contiene los datos de la
    /// entidad proveedor.
    /// </summary>
    public class Proveedor
    {
        /// <summary>
        /// Long key. Contact and name data live partly in persona, which is null unless loaded.
        /// </summary>
        public long idProveedor { get; set; }
        public Persona persona { get; set; }
        /// <summary>
        /// Telefono del Proveedor.
        /// </summary>
        public string telefono { get; set; }

        /// <summary>
        /// Telefono del Proveedor.
        /// </summary>
        public string telefono2 { get; set; }

        /// <summary>
        /// Observaciones del Proveedor.
        /// </summary>
        public string observaciones { get; set; }

        /// <summary>
        /// Nombre de la persona de contacto del Proveedor.
        /// </summary>
        public string contacto { get; set; }

        /// <summary>
        /// Telefono FAX del Proveedor.
        /// </summary>
        public string fax { get; set; }

        /// <summary>
        /// Condición del Proveedor.
        /// </summary>
        public string condicion { get; set; }

        /// <summary>
        /// Correo Electrónico del Proveedor.
        /// </summary>
        public string correo { get; set; }

        /// <summary>
        /// Separate from contacto, correo and contactoPago; each is its own string.
        /// </summary>
        public string contactoCompra { get; set; }

        public string contactoPago { get; set; }

        /// <summary>
        /// Método de Entrega del Proveedor.
        /// </summary>
        public MetodoEntrega metodoEnvio { get; set; }
        public EstatusEntidad estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Int days, while Producto.diasEntregaProveedor is double.
        /// </summary>
        public int diasEntrega { get; set; }
        public AreaProveedor area { get; set; }
        public ModoContactoProveedor modoContacto { get; set; }
        /// <summary>
        /// Orden also has its own metodoSurtido, so the two can differ.
        /// </summary>
        public MetodoSurtido metodoSurtido { get; set; }
        public FormaPagoProveedor formaPago { get; set; }
        /// <summary>
        /// Readonly instance field; an object initializer cannot set it, and property-only
        /// reflection skips it.
        /// </summary>
        public readonly string CODIGO_MODELO = "18";
    }
}
