using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Product row. The yes/no flags tienePromo, esPaquete and tieneComentarios are text, not bool.
    /// existencia is double, which allows fractional stock.
    /// </summary>
    public class CatalogoProducto
    {
        /// <summary>
        /// Obtiene o establece el id del producto
        /// </summary>
        public Int64 idProducto { get; set; }
        /// <summary>
        /// Obtiene o establece el codigo corto del producto
        /// </summary>
        public String codigoInterno { get; set; }
        /// <summary>
        /// Obtiene o establece la descripcion del producto
        /// </summary>
        public String descripcion { get; set; }
        /// <summary>
        /// Obtiene o establece la descripcion complementaria
        /// </summary>
        public String descripcion2 { get; set; }
        /// <summary>
        /// Obtiene o establece el precio de venta
        /// </summary>
        public double precioVenta { get; set; }
        /// <summary>
        /// Obtiene o establece el precio de compra
        /// </summary>
        public double precioCompra { get; set; }
        /// <summary>
        /// Existencia de producto
        /// </summary>
        public double existencia { get; set; }
        /// <summary>
        /// Zona a la que pertenece el prodcuto
        /// </summary>
        public String zona { set; get; }
        /// <summary>
        /// Obtiene o establece si tiene promocion
        /// </summary>
        public String tienePromo { get; set; }
        /// <summary>
        /// Package flag kept as text like the other flags. Its accepted values are not defined
        /// here.
        /// </summary>
        public String esPaquete { get; set; }
        /// <summary>
        /// Obtiene o establece si tiene comentarios adicionales
        /// </summary>
        public String tieneComentarios { get; set; }
        /// <summary>
        /// Obtiene o establece el peso del producto
        /// </summary>
        public double peso { get; set; }
        /// <summary>
        /// Modification date as text, so sorting is by characters, not by date.
        /// </summary>
        public String fechaModificacion { set; get; }

    }
}
