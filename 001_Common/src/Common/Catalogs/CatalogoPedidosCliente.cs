using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Order list row for a client. Almost every value is text, including total, monto, cantidad,
    /// the dates and esExpress, so sorting them compares characters: "900" sorts after "1200". Only
    /// idRemision, numeroCotizacion and consecutivo are numeric.
    /// </summary>
    public class CatalogoPedidosCliente
    {
        /// <summary>
        /// Obtiene o establece el identificador del remision
        /// </summary>
        public long idRemision { get; set; }

        /// <summary>
        /// Obtiene o establece quien atiende
        /// </summary>
        public String atiende { get; set; }

        /// <summary>
        /// Obtiene o establece el numero de la cotizacion
        /// </summary>
        public int numeroCotizacion { get; set; }

        /// <summary>
        /// Obtiene o establece consecutivo
        /// </summary>
        public Int32 consecutivo { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha de creacion
        /// </summary>
        public String fechaCreacion { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha de entrega
        /// </summary>
        public String fechaEntrega { get; set; }
        
        /// <summary>
        /// Obtiene o establece el nombre del cliente
        /// </summary>
        public String cliente { get; set; }

        /// <summary>
        /// Obtiene o establece el telefono
        /// </summary>
        public String telefono { get; set; }

        /// <summary>
        /// Obtiene o establece el total
        /// </summary>
        public String total { get; set; }

        /// <summary>
        /// Obtiene o establece el tipo de remision
        /// </summary>
        public String tipo { get; set; }

        /// <summary>
        /// Obtiene o establece la descripcion del estatus
        /// </summary>
        public String estatus { get; set; }

        /// <summary>
        /// Obtiene o establece el segmento
        /// </summary>
        public String segmento { get; set; }

        /// <summary>
        /// Obtiene o establece la direccion de la remision
        /// </summary>
        public String direccion { get; set; }

        /// <summary>
        /// Obtiene o establece la cantidad de productoos
        /// </summary>
        public String cantidad { get; set; }

        /// <summary>
        /// Obtiene o establece el monto
        /// </summary>
        public String monto { get; set; }

        /// <summary>
        /// Obtiene o establece el codigo interno
        /// </summary>
        public String codigoInterno { get; set; }

        /// <summary>
        /// Obtiene o establece el prodcuto
        /// </summary>
        public String producto { get; set; }

        /// <summary>
        /// Filtro
        /// </summary>
        public String filtro { get; set; }

        /// <summary>
        /// Determina si el pedido es express
        /// </summary>
        public String esExpress { get; set; }

        /// <summary>
        /// Obtiene o establece canal
        /// </summary>
        public String canal { get; set; }

        /// <summary>
        /// Obtiene o establece zona
        /// </summary>
        public String zona { get; set; }
        /// <summary>
        /// Empty constructor. Every text field stays null and the numeric ids stay 0, so display
        /// code must cope with null values.
        /// </summary>
        public CatalogoPedidosCliente() { }
    }
}
