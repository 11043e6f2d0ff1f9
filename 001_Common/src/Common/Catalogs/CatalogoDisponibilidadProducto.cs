/*
 * Plain data holder pairing an integer id with a description text.
 */
namespace Common.Catalogs
{
    public class CatalogoDisponibilidadProducto
    {
        public int idDisponibilidadProducto { get; set; }
        public string descripcion { get; set; }
    }
}
