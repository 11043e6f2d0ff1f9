/*
 * Holds one product line of a sale as plain settable properties, with identifiers, quantities,
 * prices, tax, stock and promotion data, and no logic of its own.
 */
using System;

namespace Common.Views
{
    public class ProductoVenta
    {
        /// <summary>
        /// idProducto is a string, while productoReferencia and the promotion ids are long, so
        /// comparing them needs a conversion.
        /// </summary>
        public string idProducto { get; set; }
        public string codigoInterno { get; set; }
        public string codigoBarra { get; set; }
        public Double cantidad { get; set; }
        public string descripcion { get; set; }
        public Double precioVenta { get; set; }
        public Double precioVentaBase { get; set; }
        public Double iva { get; set; }
        public Double existencia { get; set; }
        public long productoReferencia { get; set; }
        public Double cantidadVenta { get; set; }
        /// <summary>
        /// Nothing here derives importe from the other fields, so the code that fills the object
        /// must keep it consistent.
        /// </summary>
        public Double importe { get; set; }
        public Double precioCompra { get; set; }
        public Int32 consecutivoPromocion { get; set; }
        public Int32 cuantasPromociones { get; set; }
        public long idIncidenciaCliente { get; set; }
        public Double descuento { get; set; }
        public Boolean promoAplicada { get; set; }
        public long idPromocion { get; set; }
        public long idProductoPromocion { get; set; }
        public Double peso { get; set; }
        public Boolean esBase { get; set; }
    }
}
