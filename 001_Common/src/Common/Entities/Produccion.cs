/*
 * Production order holding who requests, delivers and reviews it, its consecutive, EstatusOrden
 * status and comments, and cancellation data. productoBase with its description and quantity
 * identifies the base product. productos lists each product with requested and produced
 * quantities.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Produccion
    {
        public long idProduccion { get; set; }
        public string solicita { get; set; }
        public string entrega { get; set; }
        public int consecutivo { get; set; }
        public EstatusOrden estatus { get; set; }
        public string comentarios { get; set; }
        public string usuarioCancelacion { get; set; }
        /// <summary>
        /// Nullable, unlike the other dates, so an order with no cancellation can leave it empty.
        /// </summary>
        public DateTime? fechaCancelacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string revisa { get; set; }
        public long productoBase { get; set; }
        public string descripcionProductoBase { get; set; }
        public double cantidadProductoBase { get; set; }
        public string codigoInterno { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
        /// <summary>
        /// AjustesAlmacenModelo.guardarMovimientosProduccion turns each item's cantidadProducida
        /// into an ENTRADA movement; LINQ Select throws if this list is null.
        /// </summary>
        public List<ProductoProduccion> productos { get; set; }
    }
}
