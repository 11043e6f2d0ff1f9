/*
 * Links an element and its type to a document id. It adds a stamped flag, concept code, series and
 * numeric folio.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class FacturaElementoDTO
    {
        public long idDocumentoContpaqi { get; set; }
        public long idElemento { get; set; }
        public bool timbrado { get; set; }
        public string codigoConcepto { get; set; }
        public string serie { get; set; }
        public int folio { get; set; }
        public TipoElemento elemento { get; set; }
    }
}
