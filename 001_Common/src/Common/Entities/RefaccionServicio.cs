/*
 * Links a spare part to a truck service through idServicioCamion, keeping the part's id, code and
 * description and a quantity.
 */
namespace Common.Entities
{
    public class RefaccionServicio
    {
        #region "Propiedades"       
        public int idRefaccionServicio { get; set; }

        public long idServicioCamion { get; set; }

        public long idRefaccion { get; set; }

        public double cantidad { get; set; }

        public string codigo { get; set; }

        public string descripcion { get; set; }
        #endregion
    }
}
