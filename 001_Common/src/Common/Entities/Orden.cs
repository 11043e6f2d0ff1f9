using System;
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la orden.
    /// </summary>
    public class Orden
    {
        #region PROPIEDADES

        /// <summary>
        ///     Consecutivo de la orden.
        /// </summary>
        public long idOrden { get; set; }

        /// <summary>
        ///     Consecutivo de la orden.
        /// </summary>
        public int consecutivo { get; set; }

        /// <summary>
        ///     Sucursal de la orden.
        /// </summary>
        public Sucursal sucursal { get; set; }

        /// <summary>
        ///     Tipo de orden.
        /// </summary>
        public TipoOrden tipoOrden { get; set; }

        /// <summary>
        ///     Proveedor de la orden.
        /// </summary>
        public Proveedor proveedor { get; set; }

        /// <summary>
        ///     Sucursal destino.
        /// </summary>
        public Sucursal sucursalDestino { get; set; }

        /// <summary>
        ///     fecha de entrega de la orden.
        /// </summary>
        public DateTime fechaEntrega { get; set; }

        /// <summary>
        ///     Estatus de la orden.
        /// </summary>
        public EstatusOrden estatus { get; set; }

        /// <summary>
        ///     Metodo de surtido para la orden.
        /// </summary>
        public MetodoSurtido metodoSurtido { get; set; }

        /// <summary>
        /// Free text. Null when never set, like the other strings here.
        /// </summary>
        public string comentarios { get; set; }

        public string maquina { get; set; }

        public string referenciaOrden { get; set; }

        public string solicitante { get; set; }

        /// <summary>
        /// With nothing set, this is null and fechaSurtido reads DateTime.MinValue, since DateTime
        /// cannot be null.
        /// </summary>
        public string usuarioSurtido { get; set; }

        /// <summary>
        /// Fecha en la que se surtió la orden
        /// </summary>
        public DateTime fechaSurtido { get; set; }

        /// <summary>
        /// Motivo de cancelacion de la orden
        /// </summary>
        public string motivoCancelacion { get; set; }

        /// <summary>
        /// Usuario encargado de la cancelación en caso de estar cancelada
        /// </summary>
        public string usuarioCancelacion { get; set; }

        /// <summary>
        /// Fecha en la que se realizó la cancelación
        /// </summary>
        public DateTime fechaCancelacion { get; set; }

        /// <summary>
        /// Usuario que realiza la captura o alta del registro
        /// </summary>
        public string usuarioCreacion { get; set; }

        /// <summary>
        /// Fecha en la que se realiza la captura. Se refiere a la fecha del servidor
        /// </summary>
        public DateTime fechaCreacion { get; set; }

        /// <summary>
        /// Fecha en la que se realiza la última modificación. Se refiere a la fecha del servidor
        /// </summary>
        public DateTime fechaModificacion { get; set; }

        /// <summary>
        /// Usuario que realiza la última modificación.
        /// </summary>
        public string usuarioModificacion { get; set; }

        /// <summary>
        /// Productos de la orden.
        /// </summary>
        public IEnumerable<ProductoOrden> productosOrden { get; set; }

        /// <summary>
        /// Productos surtidos pendientes de la orden.
        /// </summary>
        public IEnumerable<ProductoOrden> productosSurtidosOrden { get; set; }
        /// <summary>
        /// productosOrden and productosSurtidosOrden are separate sequences of ProductoOrden and
        /// stay null until assigned. Check each before enumerating.
        /// </summary>
        public string vale { get; set; }

        /// <summary>
        /// Object reference; null unless loaded.
        /// </summary>
        public SolicitaOrden solicitaOrden { get; set; }
        /// <summary>
        /// Readonly instance field, not a property. An object initializer cannot set it, and code
        /// that reflects only over properties skips it.
        /// </summary>
        public readonly string CODIGO_MODELO = "26";
        #endregion

        #region CONSTRUCTORES

        /// <summary>
        ///     Constructor de la clase que inicializa sus valores.
        /// </summary>
        public Orden()
        {
        }

        #endregion
    }
}
