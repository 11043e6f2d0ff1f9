/*
 * Represents a sale remission: client, delivery address, branch, amounts, flags, product lines,
 * invoice concepts and trip display data. Amounts such as monto, iva, descuento and total are
 * stored, not calculated, so changing the products does not update them. Clone returns a shallow
 * copy through MemberwiseClone.
 */
using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Facturacion40;
using Common.ValueObjects;
using System.Drawing;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos de la Remision.
    /// </summary>
    public class Remision : ICloneable
    {
        public long idRemision { get; set; }
        public int numeroCotizacion { get; set; }
        public int consecutivo { get; set; }
        public CatalogoTipoRemision tipo { get; set; }
        public Cliente cliente { get; set; }
        public Domicilio domicilio { get; set; }
        public DateTime fechaEntrega { get; set; }
        public Sucursal sucursal { get; set; }
        public string recibe { get; set; }
        public EstatusVentas estatus { get; set; }
        public double descuento { get; set; }
        public double monto { get; set; }
        public double iva { get; set; }
        public double parametro { get; set; }
        public double envio { get; set; }
        public double envioDomingo { get; set; }
        public double total { get; set; }
        public bool impreso { get; set; }
        public string atiende { get; set; }
        public DateTime entrega { get; set; }
        public DateTime fechaPago { get; set; }
        public string motivoCancelacion { get; set; }
        public string llaveComprobante { get; set; }
        public bool esFrente { get; set; }
        public bool fleteDomingo { get; set; }
        public bool pagado { get; set; }
        public bool envioExpress { get; set; }
        public bool mejoravit { get; set; }
        public bool envioCredito { get; set; }
        public bool montosCeros { get; set; }
        public int numeroImpresion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCancelacion { get; set; }
        public DateTime fechaCancelacion { get; set; }
        /// <summary>
        /// Null until assigned, like every collection and reference property in this class.
        /// </summary>
        public IEnumerable<ProductoRemision> productosRemision { get; set; }
        public AccionesRemision accion { get; set; }
        public FlujoRemision flujo { get; set; }
        public string comentarios { get; set; }
        public string usuarioPago { get; set; }
        public Sucursal sucursalPago { get; set; }
        public bool esTransferencia { get; set; }
        public bool equipoDeSeguridad { get; set; }
        public IEnumerable<ComprobanteConcepto40> conceptosFacturacion { get; set; }
        public CodigoFactura codigoFactura { get; set; }
        public readonly string CODIGO_MODELO = "24";
        public int numeroDeViajes { get; set; } //para imprimir el número de viajes y de cada viaje en el formato de salida
        /// <summary>
        /// For one of three trips delivered this would read "1/3"; it is a plain string and is not
        /// checked against numeroDeViajes.
        /// </summary>
        public string viajesEntregados { get; set; } //e/t ---> Entregado/Total
        /// <summary>
        /// Color is a struct, so Clone copies it by value, unlike the reference properties.
        /// </summary>
        public Color colorEntregados { get; set; }
        public CanalVenta canal { get; set; }
        public TipoCancelacion tipoCancelacion { get; set; }
        /// <summary>
        /// Returns a shallow copy: value fields such as monto, fechaEntrega and colorEntregados are
        /// duplicated, but cliente, domicilio, sucursal and productosRemision still point to the
        /// same objects, so editing a product through the clone also changes the original. The
        /// result is typed object and must be cast back to Remision.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
