/*
 * Tracks one Remision through its stages, keeping a user, a time and often a machine name for
 * each, plus the trip's driver, checker, truck, kilometres, costs and product lines. All members
 * are independent auto-properties, so changing estatus does not stamp any date or user on its own.
 * Code that advances a remision must set estatus and that stage's user and date fields in the same
 * step.
 */
#region Using
using System;
using System.Collections.Generic;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class FlujoRemision
    {
        public long idRemision { get; set; }
        public FlujoPedido estatus { get; set; }
        public DateTime fechaGuardado { get; set; }
        public DateTime fechaImpreso { get; set; }
        public string usuarioImpresion { get; set; }
        public string maquinaImpresion { get; set; }
        public string impresora { get; set; }
        public DateTime fechaProceso { get; set; }
        public string usuarioProceso { get; set; }
        public DateTime fechaCargando { get; set; }
        public string usuarioCargando { get; set; }
        public DateTime fechaRuta { get; set; }
        public string usuarioRuta { get; set; }
        public Empleado chofer { get; set; }
        public Empleado checador { get; set; }
        public Camion camion { get; set; }
        public string observacionSalida { get; set; }
        public DateTime fechaEntregado { get; set; }
        public string usuarioEntregado { get; set; }
        public string observacionEntrega { get; set; }
        public DateTime fechaCancelado { get; set; }
        public string usuarioCancelado { get; set; }
        public string motivoCancelacion { get; set; }
        public string usuarioClienteLleva { get; set; }
        public DateTime fechaClienteLleva { get; set; }
        public string maquinaClienteLleva { get; set; }
        public string usuarioFrente { get; set; }
        public DateTime fechaFrente { get; set; }
        public string maquinaFrente { get; set; }
        public long idSucursalFrente { get; set; }
        public int numeroViaje { get; set; }
        public DateTime fechaNoEntregado { get; set; }
        public string usuarioNoEntregado { get; set; }
        public string observacionNoEntregado { get; set; }
        public double costoViaje { get; set; } 
        /// <summary>
        /// viajeCompleto is a string here while Envio declares it as Boolean, so copying between
        /// the two needs an explicit conversion.
        /// </summary>
        public string viajeCompleto { get; set; }
        /// <summary>
        /// productosViaje is a List that callers can add to directly; it stays null until a list is
        /// assigned.
        /// </summary>
        public List<ProductoEnvio> productosViaje { get; set; }
        public DateTime fechaEstatus { get; set; }
        public string tipoViaje { get; set; }
        public Boolean esFaltante { get; set; }
        public double abonoOriginal { get; set; }
        public double faltanteOriginal { get; set; }
        public double montoOriginal { get; set; }
        public Boolean pagado { get; set; }
        public string usuarioAsignado { get; set; }
        /// <summary>
        /// kmInicial and kmFinal are separate doubles; a distance such as 1250.5 − 1200 = 50.5 has
        /// to be computed by the caller.
        /// </summary>
        public double kmInicial { get; set; }
        public double kmFinal { get; set; }
        /// <summary>
        /// TimeSpan holds a duration, so 10:30 is stored as 10 hours 30 minutes, not as a calendar
        /// date.
        /// </summary>
        public TimeSpan llegadaCliente { get; set; }
        public TimeSpan salidaCliente { get; set; }
        public long areaAsignada { get; set; }
    }
}
