/*
 * Plain data holder pairing an integer id with a description text.
 */
namespace Common.Catalogs
{
    public class CatalogoCombustibleCamion
    {
        public int idCombustible { get; set; }
        public string descripcion { get; set; }
    }
}
