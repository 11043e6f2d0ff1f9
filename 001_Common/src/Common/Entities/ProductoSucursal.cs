using System;
using Common.ValueObjects;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos propios de un producto, indicando sus cantidades,
    ///     sus relaciones, sus limites y su clasificacion.
    /// </summary>
    public class ProductoSucursal
    {
        /// <summary>
        /// Int key, while idProducto and idSucursal are long.
        /// </summary>
        public int idProductoSucursal { get; set; }

        /// <summary>
        ///     Consecutivo del producto al que pertenece.
        /// </summary>
        public long idProducto { get; set; }

        /// <summary>
        ///     Consecutivo de la sucursal actual.
        /// </summary>
        public long idSucursal { get; set; }

        /// <summary>
        ///     Cantidad para el reorden del producto a aplicar en la sucursal actual.
        /// </summary>
        public double reorden { get; set; }

        /// <summary>
        ///     Cantidad de existencias del producto en la sucursal actual.
        /// </summary>
        public double existencia { get; set; }

        /// <summary>
        ///     Ubicaciones del producto en la sucursal actual.
        /// </summary>
        public Ubicacion ubicacion { get; set; }

        /// <summary>
        ///     Clasificacion de un producto para la sucursal actual.
        /// </summary>
        public string clasificacion { get; set; }

        /// <summary>
        ///     Estatus del producto en la sucursal actual.
        /// </summary>
        public EstatusEntidad estatus { get; set; }

        /// <summary>
        ///     Fecha de modificacion del registro.
        /// </summary>
        public DateTime fechaModificacion { get; set; }

        /// <summary>
        /// Producto has its own flag of the same name; they are set independently.
        /// </summary>
        public bool vieneDeActualizacionInternet { get; set; }
        public double promedioVentaDiario { get; set; }
        /// <summary>
        /// Branch price, separate from Producto.precioVenta.
        /// </summary>
        public double precio { get; set; }
        /// <summary>
        /// Producto also carries multiplo and capacidadMaxima; the two sets can differ.
        /// </summary>
        public double multiplo { get; set; }
        public double capacidadMaxima { get; set; }
        #region CONSTRUCTORES

        /// <summary>
        ///     Constructor de la Clase para Inicializar los valores.
        /// </summary>
        public ProductoSucursal(){}

        #endregion
    }
}
