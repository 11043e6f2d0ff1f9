/*
 * Holds one invoice entry for an element, identified by TipoElemento, id, consecutivo and date.
 * The fiscal data is copied onto it as strings: name, regime, CFDI use, payment method and form,
 * postal code and email. It also holds an EstatusCfdi, an attempt counter, a message, and serie,
 * folio and idDocumentoContpaq values.
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    public class ProgramacionFactura
    {
        public readonly string CODIGO_MODELO = "80";

        public long idProgramacionFactura { get; set; }

        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public int consecutivo { get; set; }
        public DateTime fechaElemento { get; set; }
        public string consecutivoString { get; set; }
        public long idDatosFiscales { get; set; }
        public string nombreRazonSocial { get; set; }
        public EstatusCfdi estatus { get; set; }
        public long idSucursal { get; set; }
        /// <summary>
        /// An int counter with no ceiling enforced here.
        /// </summary>
        public int intentos { get; set; }
        public bool enviarCorreo { get; set; }
        public string mensaje { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string regimenFiscal { get; set; }
        public string usoCfdi { get; set; }
        public string metodoPago { get; set; }
        public string formaPago { get; set; }
        public string codigoPostal { get; set; }
        public string codigoFacturacion { get; set; }
        /// <summary>
        /// An int code, and this class does not restrict which values are valid.
        /// </summary>
        public int moneda { get; set; }
        public long idDocumentoContpaq { get; set; }
        public string serie { get; set; }
        public string folio { get; set; }
        public string correo { get; set; }
        public string filtro { get; set; }
        /// <summary>
        /// Three flags stored as given; none is derived from estatus or from the other fields.
        /// </summary>
        public bool programacionCliente { get; set; }
        public bool elementoPagado { get; set; }
        public bool elementoCancelado { get; set; }
    }
}
