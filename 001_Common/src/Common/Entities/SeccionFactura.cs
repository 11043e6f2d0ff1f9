/*
 * Describes one numbered section of an invoice issued for an element identified by kind and id. It
 * keeps the serie, folio, amount, stamping state, external document id and creation audit, and
 * lists the product lines in the section. It also holds the result of issuing: a success flag, a
 * message, the linked document, and the PDF and XML as strings.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class SeccionFactura
    {
        /// <summary>
        /// Holds "24", the same value as Renta.CODIGO_MODELO.
        /// </summary>
        public readonly string CODIGO_MODELO = "24";        
        public long idSeccionFactura { get; set; }
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public int numeroSeccion { get; set; }
        public string serie { get; set; }
        public string folio { get; set; }
        public double monto { get; set; }
        public int timbrado { get; set; }
        public long idDocumentoContpaq { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public List<ProductoSeccionFactura> productos { get; set; }
        public bool exito { get; set; }
        public string mensaje { get; set; }
        public bool esLibre { get; set; }
        public Common.Contpaqi.Documento documento { get; set; }
        public string PdfBase64 { get; set; }
        public string XmlBase64 { get; set; }

    }
}
