/*
 * Carries a vale raised from an origin record, with its amount, concepto, authorizer, status, the
 * user and machine for creation and change, and its product lines.
 */
#region Using
using System;
using System.Collections.Generic;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class Vale
    {
        public long idVale { get; set; }
        public int consecutivo { get; set; }
        public OrigenMovimientoFinanciero origen { get; set; }
        public DateTime fechaOrigen { get; set; }
        public long idOrigen { get; set; }
        public int consecutivoOrigen { get; set; }
        public double montoVale { get; set; }
        public string concepto { get; set; }
        public string autoriza { get; set; }
        public EstatusMovimientoFinanciero estatus { get; set; }
        public Sucursal sucursal { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public string maquinaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string maquinaModificacion { get; set; }
        public readonly string CODIGO_MODELO = "38";

        public string comentarioEstatus { get; set; }
        /// <summary>
        /// identificador is a string here, while Retiro, RetiroDiario and VentaAtipica declare
        /// identificador as int.
        /// </summary>
        public string identificador { get; set; }
        /// <summary>
        /// sucursalEstatus is a second Sucursal beside sucursal, and idSucursalOrigen is a bare id,
        /// so the three can point to different sucursales.
        /// </summary>
        public Sucursal sucursalEstatus { get; set; }
        public long idSucursalOrigen { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }

        public IEnumerable<ProductoVale> productosVale { get; set; }
    }
}
