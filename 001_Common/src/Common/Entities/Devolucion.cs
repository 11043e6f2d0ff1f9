using System;
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la Devolucion.
    /// </summary>
    public class Devolucion
    {
        /// <summary>
        /// Consecutivo del ticket
        /// </summary>
        public long idDevolucion { get; set; }

        /// <summary>
        /// Int, while idDevolucion is long; keep the two apart when mapping.
        /// </summary>
        public int identificador { get; set; }

        /// <summary>
        /// Consecutivo del ticket
        /// </summary>
        public int consecutivo { get; set; }

        /// <summary>
        /// Elemento a reflejar la devolución como {Remisiones, Traspaso}
        /// </summary>
        public ElementoDevolucion elemento { get; set; }

        /// <summary>
        /// Read together with elemento. The number alone does not say which kind of element it
        /// points to.
        /// </summary>
        public long idElemento { get; set; }

        public int consecutivoElemento { get; set; }

        public DateTime fechaElemento { get; set; }

        public double monto { get; set; }

        /// <summary>
        /// Sucursal de la Remisión.
        /// </summary>
        public Sucursal sucursal { get; set; }

        /// <summary>
        /// Persona que atendió la venta.
        /// </summary>
        public string atiende { get; set; }

        public string usuarioCreacion { get; set; }

        /// <summary>
        /// Número de impresiones de la remisión.
        /// </summary>
        public int numeroImpresion { get; set; }

        /// <summary>
        /// Fecha de creación del ticket
        /// </summary>
        public DateTime fechaCreacion { get; set; }

        /// <summary>
        /// Productos de la Remisión.
        /// </summary>
        public IEnumerable<ProductoDevolucion> productosDevolucion { get; set; }

        public AccionesTicket accion { get; set; }

        public string motivo { get; set; }

        /// <summary>
        /// Obtiene o establece la sucursal de origen.
        /// </summary>
        public Sucursal sucursalOrigen { get; set; }

        /// <summary>
        /// Sale status, kept apart from estatusFinanciero; changing one does not change the other.
        /// </summary>
        public EstatusVentas estatus { get; set; }

        public string usuarioCancelacion { get; set; }

        /// <summary>
        /// Not nullable. With no cancellation set it reads DateTime.MinValue, not null.
        /// </summary>
        public DateTime fechaCancelacion { get; set; }

        public string motivoCancelacion { get; set; }

        public int folio { get; set; }

        public EstatusMovimientoFinanciero estatusFinanciero { get; set; }

        public DateTime fechaModificacion { get; set; }

        public string usuarioModificacion { get; set; }

        public string comentariosEstatus { get; set; }

        /// <summary>
        /// Readonly instance field set at construction; an object initializer cannot overwrite it.
        /// </summary>
        public readonly string CODIGO_MODELO = "28";

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor del modelo.
        /// </summary>
        public Devolucion()
        {

        }

        #endregion
    }
}
