/*
 * Holds the estatus of one traspaso and, for each stage, the date and user stamped there:
 * Guardado, Impreso, Proceso, Cargando, Ruta, Entregado, Cancelado, ClienteLleva and NoEntregado.
 * Only estatus says which stage applies. Stamps for stages not reached keep their defaults,
 * DateTime.MinValue for dates and null for strings, and nothing here enforces their order. The
 * Ruta stage also carries chofer, checador, camion and a departure note. The rest add trip number,
 * cost, products and original amounts.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class FlujoTraspaso
    {
        public long idTraspaso { get; set; }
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

        public int numeroViaje { get; set; }

        public DateTime fechaClienteLleva { get; set; }
        public string usuarioClienteLleva { get; set; }

        public DateTime fechaNoEntregado { get; set; }
        public string usuarioNoEntregado { get; set; }
        public string observacionNoEntregado { get; set; }

        public double costoViaje { get; set; }
        /// <summary>
        /// A string, not a bool, so the values it can hold are set by the code that fills it.
        /// </summary>
        public string viajeCompleto { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<ProductoEnvio> productosViaje { get; set; }
        public string tipoViaje { get; set; }

        public bool esFaltante { get; set; }

        /// <summary>
        /// Three doubles kept beside the current state; nothing here sets or compares them.
        /// </summary>
        public double abonoOriginal { get; set; }
        public double faltanteOriginal { get; set; }
        public double montoOriginal { get; set; }

        public string usuarioAsignado { get; set; }
        public long areaAsignada { get; set; }
    }
}
