/*
 * Holds one record tying an element, given by its TipoElemento and id, and a branch id to a
 * codigoFacturacion string and an EstatusCfdi status.
 */
namespace Common.Entities
{
    public class CodigoFactura
    {
        public long idCodigoFactura { get; set; }
        public ValueObjects.TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public string codigoFacturacion { get; set; }
        public long idSucursal { get; set; }
        public ValueObjects.EstatusCfdi estatus { get; set; }
    }
}
