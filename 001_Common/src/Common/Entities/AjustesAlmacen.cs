/*
 * Holds one inventory adjustment as plain settable properties with no logic, so every value,
 * including cantidadAnterior and cantidadPosterior, is whatever the caller assigns and is never
 * recomputed from cantidad.
 */
#region Using
using System;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class AjustesAlmacen
    {
        public int idAjusteAlmacen { get; set; }
        public long idProducto { get; set; }
        public string descripcion { get; set; }
        public long idSucursal { get; set; }
        public TipoAjuste tipo { get; set; }
        public DateTime fecha { get; set; }
        public OrigenAjuste origen { get; set; }
        public long idUsuario { get; set; }
        public CatalogoMovimientos catalogoMovimientos { get; set; }
        public long idOrigen { get; set; }
        public int numeroOrigen { get; set; }
        public long productoReferenciado { get; set; }
        /// <summary>
        /// Quantities are double, so fractional amounts fit, but sums can carry binary rounding,
        /// such as 0.1 + 0.2 giving 0.30000000000000004.
        /// </summary>
        public double cantidad { get; set; }
        public double cantidadAnterior { get; set; }
        public double cantidadPosterior { get; set; }
        public double cantidadVenta { get; set; }
        public int identificador { get; set; }
        public int consecutivo { get; set; }
    }
}
