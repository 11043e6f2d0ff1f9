/*
 * Records a daily withdrawal entry for a sucursal with current, withdrawn, added and available
 * amounts plus audit fields.
 */
#region Using
using System;
#endregion

namespace Common.Entities
{
    public class RetiroDiario
    {
        public int idRetiroDiario { get; set; }
        public int identificador { get; set; }
        public int consecutivo { get; set; }
        public double montoActual { get; set; }
        public double montoRetirado { get; set; }
        public Sucursal sucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public readonly string CODIGO_MODELO = "19";
        /// <summary>
        /// montoActual, montoRetirado, montoAumentar and montoDisponible are four separate doubles;
        /// no relation among them is computed or checked.
        /// </summary>
        public double montoAumentar { get; set; }
        public string usuarioReportar { get; set; }
        public double montoDisponible { get; set; }
        public string descripcion { get; set; }
    }
}
