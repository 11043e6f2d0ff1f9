/*
 * Plain data holder pairing an integer idTipo with a description text.
 */
namespace Common.Catalogs
{
    public class CatalogoTipoCamion
    {
        public int idTipo{ get; set; }
        public string descripcion { get; set; }
    }
}
