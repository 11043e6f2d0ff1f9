/*
 * Describes a location in a sucursal with a key, description, display text and status.
 */
#region Using
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class Ubicacion
    {
        public long idUbicacion { get; set; }
        public string claveUbicacion { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// textMostrar is stored separately, not built from claveUbicacion and descripcion.
        /// </summary>
        public string textMostrar { get; set; }
        public EstatusEntidad estatus { get; set; }
        public readonly string CODIGO_MODELO = "17";
        public Sucursal sucursal { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
