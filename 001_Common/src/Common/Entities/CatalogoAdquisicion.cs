/*
 * Holds one catalog entry: id, code, description, a TipoMovimientoFinanciero type and an
 * EstatusEntidad status, with no behavior.
 */
namespace Common.Entities
{
    using Common.ValueObjects;

    public class CatalogoAdquisicion
    {
        public int idCatalogoAdquisicion { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public TipoMovimientoFinanciero tipo { get; set; }
        public EstatusEntidad estatus { get; set; }
    }
}
