/*
 * Pairs a numbered description with a TipoAjuste, using only settable properties.
 */
#region Using
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class CatalogoMovimientos
    {
        public int idCatalogoMovimiento { get; set; }
        public string descripcion { get; set; }
        public TipoAjuste tipo { get; set; }
    }
}
