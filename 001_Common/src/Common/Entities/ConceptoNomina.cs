/*
 * Holds one concept: code, description, a descuentoSemanal flag, an EstatusEntidad status and a
 * TipoMovimientoFinanciero in the property named modo.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class ConceptoNomina
    {
        public int idConceptoNomina { get; set; }
        public string codigoConcepto { get; set; }
        public string descripcion { get; set; }
        public bool descuentoSemanal { get; set; }
        public EstatusEntidad estatus { get; set; }
        public TipoMovimientoFinanciero modo { get; set; }
    }
}
