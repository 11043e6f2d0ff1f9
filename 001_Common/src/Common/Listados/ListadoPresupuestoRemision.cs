using Common.ValueObjects;
using System;

namespace Common.Listados
{
    /// <summary>
    /// Renglón del listado de presupuestos (cotizaciones) de la sucursal y la remisión que generaron.
    /// </summary>
    public class ListadoPresupuestoRemision
    {
        public long idRemision { get; set; }
        public int numeroCotizacion { get; set; }
        public int consecutivo { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string cliente { get; set; }
        public double total { get; set; }
        public string atiende { get; set; }
        public EstatusVentas estatus { get; set; }
    }
}
