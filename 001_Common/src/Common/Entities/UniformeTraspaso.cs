namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de un Uniforme dentro de un Traspaso.
    /// </summary>
    public class UniformeTraspaso
    {
        /// <summary>
        /// Int key, while idTraspasoUniforme, idUniforme and idSucursal are long.
        /// </summary>
        public int idUniformeTraspaso { get; set; }

        /// <summary>
        ///     Obtiene o establece el consecutivo del Traspaso.
        /// </summary>
        public long idTraspasoUniforme { get; set; }

        /// <summary>
        ///     Obtiene o establece el consecutivo del Uniforme.
        /// </summary>
        public long idUniforme { get; set; }

        /// <summary>
        ///     Obtiene o establece la Cantidad de venta del Producto.
        /// </summary>
        public double cantidad { get; set; }

        /// <summary>
        ///     Obtiene o establece el Precio de venta del Producto.
        /// </summary>
        public double precio { get; set; }

        /// <summary>
        ///     Obtiene o establece el Importe del Producto.
        /// </summary>
        public double importe { get; set; }

        /// <summary>
        ///     Obtiene o establece el IVA del Producto.
        /// </summary>
        public double iva { get; set; }

        /// <summary>
        ///     Obtiene o establece el Subtotal del Producto.
        /// </summary>
        public double subtotal { get; set; }

        /// <summary>
        ///     Obtiene o establece el Descuento del Producto por línea.
        /// </summary>
        public double descuento { get; set; }

        /// <summary>
        ///     Obtiene o establece el Total del Producto.
        /// </summary>
        public double total { get; set; }

        /// <summary>
        ///     Obtiene o establece el consecutivo de la Sucursal.
        /// </summary>
        public long idSucursal { get; set; }

        /// <summary>
        /// Label fields, null unless set.
        /// </summary>
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public int agrupadorPagina { get; set; }
        /// <summary>
        /// Long id, not the object type Producto uses for productoReferencia.
        /// </summary>
        public long productoReferencia { get; set; }
        public double cantidadVenta { get; set; }
        public double peso { get; set; }

        #region CONSTRUCTORES

        /// <summary>
        ///     Constructor del modelo.
        /// </summary>
        public UniformeTraspaso()
        {
        }

        #endregion
    }
}
