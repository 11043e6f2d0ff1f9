/*
 * Carries one shipment of a Remision from sucursalOrigen to sucursalDestino, with a current and
 * previous FlujoPedido status, a user and timestamp for each stage, money amounts, trip counts and
 * the driver, checker and truck. Every member is a plain auto-property, so assigning estatus
 * stamps no date or user and no amount is recomputed. Code that moves a shipment to another stage
 * has to set the matching status, user and date fields together.
 */
#region Using
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

using Common.ValueObjects;
using Common.Catalogs;
using System.Drawing; 
#endregion

namespace Common.Entities
{
    public class Envio
    {
        public long idEnvio { get; set; }
        public Remision remision { get; set; }
        public DateTime fechaEntrega { get; set; }
        public Sucursal sucursalOrigen { get; set; }
        public TipoEnvio tipo { get; set; }
        public CatalogoModoEnvio modoEnvio { get; set; }
        /// <summary>
        /// total, abono and restante are independent doubles; if a caller relies on restante being
        /// total minus abono, such as 500 − 200 = 300, it has to assign 300 itself.
        /// </summary>
        public double total { get; set; }
        public double abono { get; set; }
        public double restante { get; set; }
        public Boolean montosCeros { get; set; }
        public Sucursal sucursalDestino { get; set; }
        public string envia { get; set; }
        public string comentarios { get; set; }
        public FlujoPedido estatus { get; set; }
        /// <summary>
        /// estatusAnterior is an ordinary property and is not filled in when estatus changes.
        /// </summary>
        public FlujoPedido estatusAnterior { get; set; }
        public int numeroImpresion { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset stage date reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime fechaCargado { get; set; }
        public DateTime fechaProceso { get; set; }
        public DateTime fechaBloqueo { get; set; }
        public DateTime fechaEnRuta { get; set; }
        public DateTime fechaEntregado { get; set; }
        public string observacionesSalida { get; set; }
        public Empleado chofer { get; set; }
        public Empleado checador { get; set; }
        public Camion camion { get; set; }
        public string observacionesEntrega { get; set; }
        public string motivoCancelacion { get; set; }
        public DateTime fechaCancelacion { get; set; }
        public string usuarioCancelacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Fixed readonly string, unlike the settable properties around it; an object initializer
        /// cannot assign it.
        /// </summary>
        public readonly string CODIGO_MODELO = "26";
        public IEnumerable<ProductoRemision> productosEnvio { get; set; }
        public AccionesEnvio accion { get; set; }
        public Boolean cancelarPedidoEnviado { get; set; }
        public DateTime fechaPago { get; set; }
        public string usuarioPago { get; set; }
        public string usuarioClienteLleva { get; set; }
        public DateTime fechaClienteLleva { get; set; }
        public int numeroViaje { get; set; }
        public Boolean viajeCompleto { get; set; }
        public Boolean viajePagado { get; set; }
        public DateTime fechaEstatus { get; set; }
        public string tipoViaje { get; set; }
        public Boolean esFaltante { get; set; }
        public double abonoOriginal { get; set; }
        public double faltanteOriginal { get; set; }
        public double montoOriginal { get; set; }
        public int numeroDeViajes { get; set; }
        public string viajesEntregados { get; set; }
        /// <summary>
        /// colorEntregados is a System.Drawing.Color, so this entity depends on the drawing library
        /// and not only on plain data types.
        /// </summary>
        public Color colorEntregados { get; set; }
        public bool viajesMultiples { get; set; }

        public string usuarioImpreso { get; set; }
        public DateTime fechaImpreso { get; set; }
        public string usuarioProceso { get; set; }
        public string usuarioCargado { get; set; }
        public string usuarioEnRuta { get; set; }
        public string usuarioEntregado { get; set; }
        public double kmInicial { get; set; }
        public double kmFinal { get; set; }
        /// <summary>
        /// llegadaCliente and salidaCliente are TimeSpan values, a length of time rather than a
        /// date, so tying them to a day needs a separate DateTime.
        /// </summary>
        public TimeSpan llegadaCliente { get; set; }
        public TimeSpan salidaCliente { get; set; }
        public string usuarioBloqueo { get; set; }
    }
}
