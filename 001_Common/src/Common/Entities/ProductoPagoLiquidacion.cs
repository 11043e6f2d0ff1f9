/*
 * Holds one product line with a quantity, a price, a discounted price, a discount, importe and an
 * actualizado date. None is derived from another here: a precio of 100 with descuento 10 does not
 * set precioDescuento, so the caller must fill it.
 */
using System;

namespace Common.Entities
{
    public class ProductoPagoLiquidacion
    {
        public int idProductoPagoLiquidacion { get; set; }
        public long idPagoLiquidacion { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public double precio { get; set; }
        public double precioDescuento { get; set; }
        public double descuento { get; set; }
        public double importe { get; set; }
        public DateTime actualizado { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
    }
}
