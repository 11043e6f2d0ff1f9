/*
 * Carries one movement on a credit account with montoInicial, monto and montoFinal, its origin,
 * payment method id, reference, remision id and processing data, all as settable properties.
 */
#region Using
using System;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class MovimientosCredito
    {
        public long idMovimientoCredito { get; set; }
        public long idCredito { get; set; }
        public TipoMovimientoFinanciero tipo { get; set; }
        public OrigenMovimientoFinanciero origen { get; set; }
        public DateTime fechaOrigen { get; set; }
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// sucursalStr, sucursalProcesoStr and fechaProcesoStr are separate strings kept beside the
        /// typed values and are not derived from them.
        /// </summary>
        public string sucursalStr { get; set; }
        public int folio { get; set; }
        public string comentarios { get; set; }
        /// <summary>
        /// montoInicial, monto and montoFinal are set independently; nothing checks that montoFinal
        /// is montoInicial plus or minus monto, so 1000 and 200 produce neither 800 nor 1200 here.
        /// </summary>
        public double montoInicial { get; set; }
        public double monto { get; set; }
        public double montoFinal { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public readonly string CODIGO_MODELO = "86";

        public Boolean seleccionado { get; set; }
        public Boolean procesado { get; set; }
        public int idFormaPago { get; set; }
        public string referencia { get; set; }
        
        public Sucursal sucursalProceso { get; set; }
        public string sucursalProcesoStr { get; set; }
        public long idRemision { get; set; }

        public MovimientoSucursal movimientoSucursal { get; set; }

        public DateTime fechaProceso { get; set; }
        public string fechaProcesoStr { get; set; }
        public int tieneAjustes { get; set; }
        public double valorRegistro { get; set; }

        public string filtro { get; set; } 

    }
}
