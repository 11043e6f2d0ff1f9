/*
 * Contract for invoicing data tied to Contpaqi. Billing codes (CodigoFactura) are found either by
 * element type, element id and branch, or by the code text. The Contpaqi configuration is read by
 * type, machine and branch. A Documento is registered once and then updated in separate steps:
 * document id, contents, generation, generic data and message. The contract also saves invoice
 * sections.
 */
using Common.Contpaqi;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCFDIComprobante
    {
        CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura, TipoConexion tipoConexion);
        CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal, TipoConexion tipoConexion);
        CodigoFactura buscarCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion);
        ConfiguracionContpaqi obtenerConfiguracionContpaqi(string tipo, string maquina, long idSucursal, TipoConexion tipoConexion);
        Documento registrarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        int actualizarIdDocumento(Documento documento, TipoConexion tipoConexion);
        int actualizarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        int actualizarGeneracionDocumentosContpaqi(Documento documento, TipoConexion tipoConexion);
        int actualizarDatosGenericosContpaqi(Documento documento, TipoConexion tipoConexion);
        int actualizarMensajeDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura, TipoConexion tipoConexion);
    }
}
