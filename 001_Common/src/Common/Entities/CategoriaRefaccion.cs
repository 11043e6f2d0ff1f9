/*
 * Catalog row for CategoriaRefaccion: an integer id, a description and an EstatusEntidad status.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class CategoriaRefaccion
    {
        public int idCategoriaRefaccion { get; set; }
        public string descripcion { get; set; }
        public EstatusEntidad estatus { get; set; }
    }
}
