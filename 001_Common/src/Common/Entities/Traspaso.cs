/*
 * Represents a stock transfer between an origin and a destination branch, with amounts, driver,
 * truck, product lines, workflow state and trip display data. Amounts are stored, not derived from
 * productosTraspaso. Clone makes a shallow copy of the whole object.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Common.Entities
{
    /// <summary>
    ///     Clase que contiene los datos del Traspaso.
    /// </summary>
    public class Traspaso : ICloneable
    {
        public long idTraspaso { get; set; }
        public int consecutivo { get; set; }
        public int numeroOrden { get; set; }
        public Sucursal sucursalOrigen { get; set; }
        public Sucursal sucursalDestino { get; set; }
        public EstatusVentas estatus { get; set; }
        public double descuento { get; set; }
        public double monto { get; set; }
        public double iva { get; set; }
        public double total { get; set; }
        public bool impreso { get; set; }
        public int numeroImpresion { get; set; }
        public string motivoCancelacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaEntrega { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCancelacion { get; set; }
        public DateTime fechaCancelacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public Empleado chofer { get; set; }
        public Camion camion { get; set; }
        public IEnumerable<ProductoTraspaso> productosTraspaso { get; set; }
        public AccionesTraspaso accion { get; set; }
        public FlujoTraspaso flujo { get; set; }
        public string atendio { get; set; }
        public readonly string CODIGO_MODELO = "25";
        public int numeroDeViajes { get; set; } //para imprimir el número de viajes y de cada viaje en el formato de salida
        /// <summary>
        /// Same e/t text as in Remision, for example "2/2" once both trips are delivered; it is not
        /// derived from numeroDeViajes.
        /// </summary>
        public string viajesEntregados { get; set; } //e/t ---> Entregado/Total
        public Color colorEntregados { get; set; }
        public TipoTraspaso tipo { get; set; }
        /// <summary>
        /// Shallow copy through MemberwiseClone: chofer, camion, sucursalOrigen, sucursalDestino
        /// and productosTraspaso are shared with the original, while numbers, dates and
        /// colorEntregados are copied. Cast the result back to Traspaso.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
