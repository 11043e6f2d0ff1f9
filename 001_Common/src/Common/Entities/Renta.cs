using Common.Catalogs;
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    /// <summary>
    /// Rental. monto, iva and total are stored separately, and this class never computes total from
    /// the others. Every unset DateTime reads as DateTime.MinValue, so fechaPago and
    /// fechaCancelacion cannot use null to show that a rental is unpaid or not cancelled.
    /// </summary>
    public class Renta
    {
        /// <summary>
        /// Model code "24", which SeccionFactura also uses.
        /// </summary>
        public readonly string CODIGO_MODELO = "24";
        #region propiedades

        /// <summary>
        /// Identificador de la renta
        /// </summary>
        public long idRenta { get; set; }
        /// <summary>
        /// Consecutivo de la renta en orden ascendente
        /// </summary>
        public int consecutivo { get; set; }
        /// <summary>
        /// Dias por los cuales se renta un producto
        /// </summary>
        public int dias { get; set; }
        /// <summary>
        /// Secciones totales
        /// </summary>
        public int secciones { get; set; }
        /// <summary>
        /// Tipo de la remisión
        /// </summary>
        public CatalogoTipoRemision tipo { get; set; }
        /// <summary>
        /// Cliente de la renta
        /// </summary>
        public Cliente cliente { get; set; }
        /// <summary>
        /// Domicilio
        /// </summary>
        public Domicilio domicilio { get; set; }

        /// <summary>
        /// Fecha de inicio
        /// </summary>
        public DateTime fechaInicio { get; set; }
        /// <summary>
        /// Fecha fin
        /// </summary>
        public DateTime fechaFin { get; set; }
        /// <summary>
        /// Sucursal del usuario que realiza la Remisión
        /// </summary>
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// Quién recibe la remisión
        /// </summary>
        public string recibe { get; set; }
        /// <summary>
        /// Estatus de la Remisión
        /// </summary>
        public EstatusVentas estatus { get; set; }
        /// <summary>
        /// Monto de la remisión
        /// </summary>
        public double monto { get; set; }
        /// <summary>
        /// Monto del IVA
        /// </summary>
        public double iva { get; set; }
        /// <summary>
        /// Monto total de la remisión
        /// </summary>
        public double total { get; set; }
        /// <summary>
        /// Indica si la remisión fue impresa
        /// </summary>
        public bool impreso { get; set; }
        /// <summary>
        /// Nombre del empleado que atiende la Remisión
        /// </summary>
        public string atiende { get; set; }
        /// <summary>
        /// Fecha de Pago de la remisión
        /// </summary>
        public DateTime fechaPago { get; set; }
        /// <summary>
        /// Cuando la remisión se cancela se guarda el motivo de la cancelación
        /// </summary>
        public string motivoCancelacion { get; set; }
        /// <summary>
        /// Llave del comprobante
        /// </summary>
        public string llaveComprobante { get; set; }
        /// <summary>
        /// Variable que identifica si el flete será domingo
        /// </summary>
        public bool fleteDomingo { get; set; }
        /// <summary>
        /// Variable que identifica si la Remisión está pagada
        /// </summary>
        public bool pagado { get; set; }
        /// <summary>
        /// Variable que identifica si la Remisión es al momento o es a futuro
        /// </summary>
        public bool envioExpress { get; set; }
        /// <summary>
        /// Número de impresiones realizadas de la Remisión
        /// </summary>
        public int numeroImpresion { get; set; }
        /// <summary>
        /// Usuario creación
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha creación
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Usuario cancelación
        /// </summary>
        public string usuarioCancelacion { get; set; }
        /// <summary>
        /// Fecha cancelación
        /// </summary>
        public DateTime fechaCancelacion { get; set; }
        /// <summary>
        /// Comentarios de remisión
        /// </summary>
        public string comentarios { get; set; }

        /// <summary>
        /// Nothing ties usuarioPago, sucursalPago and fechaPago to the pagado flag. All four are
        /// set independently.
        /// </summary>
        public string usuarioPago { get; set; }

        /// <summary>
        /// Sucursal de pago de la renta
        /// </summary>
        public Sucursal sucursalPago { get; set; }

        /// <summary>
        /// Plain flag. This class does not use it to change any other member.
        /// </summary>
        public bool esTransferencia { get; set; }
        #endregion

        #region Información adicional

        /// <summary>
        /// Declared as IEnumerable, so it may hold a deferred query, and enumerating it twice can
        /// run that query twice. Materialize it before repeated passes. It is null until assigned.
        /// </summary>
        public IEnumerable<ProductoRenta> productosRenta { get; set; }
        
        /// <summary>
        /// Reference to a FlujoRemision. It is null until assigned.
        /// </summary>
        public FlujoRemision flujo { get; set; }

        #endregion
    }
}
