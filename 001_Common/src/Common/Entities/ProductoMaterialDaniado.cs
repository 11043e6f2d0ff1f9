/*
 * Holds one product line of a damaged-material record, linked by idMaterialDaniado, with origin,
 * damaged and sale quantities and a renglon number.
 */
#region Using
#endregion

namespace Common.Entities
{
    public class ProductoMaterialDaniado
    {
        public int idProductoMaterialDaniado { get; set; }
        public long idMaterialDaniado { get; set; }
        public long idProducto { get; set; }
        public double precio { get; set; }
        public double cantidadOrigen { get; set; }
        /// <summary>
        /// cantidadDaniada is not checked against cantidadOrigen.
        /// </summary>
        public double cantidadDaniada { get; set; }
        public double cantidadVenta { get; set; }
        public long idSucursal { get; set; }
        public int renglon { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public long productoReferencia { get; set; }
    }
}
