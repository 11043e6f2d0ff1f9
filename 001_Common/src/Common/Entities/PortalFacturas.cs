/*
 * Keyed by the string idFacturaPortal and tied through codigoFacturacion to one element,
 * identified by its type, id, consecutive and date. Also records the fiscal data id and branch,
 * the serie, folio and total, and the payment form, tax regime and CFDI use. Two statuses are kept
 * apart: estatus for the CFDI and estatusElemento for the sale element.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    /// <summary>
    /// Programación de una factura solicitada en el portal con el código de facturación del elemento.
    /// </summary>
    public class PortalFacturas
    {
        /// <summary>
        /// A string here, while ProductoContpaqi keeps a field with the same name as a long.
        /// </summary>
        public string idFacturaPortal { get; set; }
        public string codigoFacturacion { get; set; }
        public long idDatosFiscales { get; set; }
        public long idSucursal { get; set; }
        public string serie { get; set; }
        public int folio { get; set; }
        public double total { get; set; }
        public string comentarios { get; set; }
        public EstatusCfdi estatus { get; set; }
        public EstatusVentas estatusElemento { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public int idDocumento { get; set; }
        public string formaPago { get; set; }
        public string regimenFiscal { get; set; }
        public string usoCfdi { get; set; }
        public DateTime fechaElemento { get; set; }
        public int consecutivoElemento { get; set; }
        public TipoElemento tipoElemento { get; set; }
        public long idElemento { get; set; }
        /// <summary>
        /// Counts attempts for this request; nothing in this class increments it.
        /// </summary>
        public int intentos { get; set; }
        public string contacto { get; set; }
    }
}
