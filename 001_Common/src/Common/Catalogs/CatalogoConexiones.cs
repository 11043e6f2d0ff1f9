/*
 * Pairs a branch identifier with a string value and a description, all set after construction.
 */
namespace Common.Catalogs
{
    public class CatalogoConexiones
    {
        public long idSucursal { get; set; }

        public string valor { get; set; }

        public string descripcion { get; set; }

        public CatalogoConexiones() { }
    }
}
