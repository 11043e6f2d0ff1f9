/*
 * Product line of a portal invoice in Contpaqi terms: product id and code, base unit code, integer
 * existence-control and product-type values, warehouse code, units, price, and registration and
 * creation dates.
 */
using System;

namespace Common.Entities
{
    public class ProductoContpaqi
    {
        public long idFacturaPortal { get; set; }
        public long idProducto { get; set; }
        public string codigoProducto { get; set; }
        public string codigoUnidadBase { get; set; }
        public int controlExistencia { get; set; }
        public int tipoProducto { get; set; }
        public DateTime fechaAltaProducto { get; set; }
        public string codigoAlmacen { get; set; }
        public double unidades { get; set; }
        public double precio { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
