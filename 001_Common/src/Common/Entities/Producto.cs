using Common.ValueObjects;
using Common.FacturacionCommon;
using Common.Views;
using System;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que controla los datos de un producto y sus
    ///     propiedades.
    /// </summary>
    public class Producto
    {
        #region PROPIEDADES

        /// <summary>
        ///     identificador del producto
        /// </summary>
        public long idProducto { get; set; }

        /// <summary>
        ///     codigo de utilería interna del producto
        /// </summary>
        public string codigoInterno { get; set; }

        /// <summary>
        ///     codigo del producto que es leido por lector de codigo de barras
        /// </summary>
        public string codigoBarra { get; set; }

        /// <summary>
        ///     descripcion del producto
        /// </summary>
        public string descripcion { get; set; }

        /// <summary>
        /// descripcion 2 del producto
        /// </summary>
        public string descripcion2 { get; set; }

        /// <summary>
        ///     precio de venta del producto
        /// </summary>
        public double precioVenta { get; set; }

        /// <summary>
        ///     precio de compra del producto
        /// </summary>
        public double precioCompra { get; set; }

        /// <summary>
        ///     cnatidad de venta del producto
        /// </summary>
        public double cantidadVenta { get; set; }

        /// <summary>
        ///     linea del producto
        /// </summary>
        public Linea linea { get; set; }

        /// <summary>
        ///     sublinea del producto
        /// </summary>
        public Sublinea sublinea { get; set; }

        /// <summary>
        ///     marca del producto
        /// </summary>
        public Marca marca { get; set; }

        /// <summary>
        ///     proveedor del producto
        /// </summary>
        public Proveedor proveedor { get; set; }

        /// <summary>
        ///     cantidad a tener de reorden en todas las sucursales
        /// </summary>
        public double reorden { get; set; }

        /// <summary>
        ///     existencia total del sistema de este producto
        /// </summary>
        public double existencia { get; set; }

        /// <summary>
        /// Holds a ProductoVenta object. In ProductoOrden, ProductoRemision and the other line
        /// classes, productoReferencia is a long id instead, so the two are not assignable to each
        /// other.
        /// </summary>
        public ProductoVenta productoReferencia { get; set; }

        /// <summary>
        ///     codigo interno seguido de _ y la cantidad de venta
        /// </summary>
        public string codigoCompuesto { get; set; }

        /// <summary>
        /// Day counts kept as double, while Proveedor.diasEntrega is int. Copying between them
        /// truncates any fraction.
        /// </summary>
        public double diasEntregaProveedor { get; set; }
        public double diasSeguridad { get; set; }
        public double cicloRevision { get; set; }

        /// <summary>
        ///     cantidad de stock minimo en todo el sistema de este producto
        /// </summary>
        public double minimo { get; set; }

        /// <summary>
        ///     cantidad de stock maximo en todo el sistema de este producto
        /// </summary>
        public double maximo { get; set; }

        /// <summary>
        ///     clasificacion del producto en todo el sistema
        /// </summary>
        public string clasificacion { get; set; }

        /// <summary>
        ///     promedio de venta diario de este producto en todo el sistema
        /// </summary>
        public double promedioVentaDiario { get; set; }

        /// <summary>
        ///     restriccion de compra para este producto en todo el sistema
        /// </summary>
        public double restriccionCompra { get; set; }

        /// <summary>
        ///     unidad de medida por la que se compra este producto.
        /// </summary>
        public int idUnidadCompra { get; set; }

        /// <summary>
        ///     disponibilidad de este producto para despacho, subterraneo o total.
        /// </summary>
        public int idDisponibilidadProducto { get; set; }

        /// <summary>
        ///     codigo de utilería fiscal para este producto.
        /// </summary>
        public string codigoFiscal { get; set; }

        /// <summary>
        ///     unidad de medida por la que se vende este producto.
        /// </summary>
        public int idUnidadMedida { get; set; }

        /// <summary>
        ///     porcentaje de precio para venta.
        /// </summary>
        public double porcentajePrecio { get; set; }

        /// <summary>
        /// Int flag, like esPropio, esEstacionario and aplicaIva; these hold numbers rather than
        /// bool.
        /// </summary>
        public int disponibleEnSucursal { get; set; }

        /// <summary>
        ///     identificador si es un producto propio sí o no
        /// </summary>
        public int esPropio { get; set; }

        public int esEstacionario { get; set; }
        public int aplicaIva { get; set; }

        public EstatusEntidad estatus { get; set; }

        #endregion

        #region DATOS DEL MODELO

        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Plain text copies kept apart from productoReferencia, so they can fall out of step with
        /// it if only one side is updated.
        /// </summary>
        public string codigoInternoProductoReferenciado { get; set; }
        public string nombreProductoReferenciado { get; set; }
        /// <summary>
        /// Per-branch data. reorden, existencia and clasificacion on this class are the system-wide
        /// figures, so the two sets can differ.
        /// </summary>
        public ProductoSucursal productoSucursal { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// ProductoSucursal carries its own flag of the same name; setting one does not set the
        /// other.
        /// </summary>
        public bool vieneDeActualizacionInternet { get; set; }
        public Ubicacion ubicacion { get; set; }
        /// <summary>
        /// Cfdi catalogue objects; each stays null unless loaded.
        /// </summary>
        public CfdiUnidad unidad { get; set; }
        public CfdiObjetoImpuesto objetoImpuesto { get; set; }
        public CfdiImpuesto impuesto { get; set; }
        public CfdiTipoFactor tipoFactor { get; set; }
        public CfdiTasaCuota tasaCuota { get; set; }
        /// <summary>
        /// ProductoSucursal also has multiplo and capacidadMaxima, so a branch can hold values
        /// different from these.
        /// </summary>
        public double peso { get; set; }
        public double multiplo { get; set; }
        public double capacidadMaxima { get; set; }
        /// <summary>
        /// Readonly instance field set at construction; property-only reflection does not see it.
        /// </summary>
        public readonly string CODIGO_MODELO = "20";

        #endregion

        #region METODOS

        /// <summary>
        ///     Constructor de la Clase para Inicializar los valores.
        /// </summary>
        public Producto()
        {
        }

        #endregion
    }
}
