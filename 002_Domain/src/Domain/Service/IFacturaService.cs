/*
 * Declares the invoicing operations that callers use. It fixes only signatures. Results come back
 * in three forms: a Respuesta, a string message or, for the combined SDK-and-company open and
 * close pair, a bool. abrirSDK and abrirEmpresa come both with and without a
 * ConfiguracionContpaqi, and abrirEmpresa also takes a company path.
 */
using Common.Catalogs;
using Common.Contpaqi;
using Common.Entities;
using Common.Response;
using System.Collections.Generic;

namespace Domain.Service
{
    /// <summary>
    /// Lo que FacturaService ofrece a las pantallas: la facturación con el SDK de Contpaqi Comercial.
    /// </summary>
    public interface IFacturaService
    {
        Respuesta ValidarConexion();
        string buscarProducto(string codigo);
        string abrirSDK();
        string abrirEmpresa();
        Respuesta GuardarProducto(Producto producto);
        string desbloqueaDocumento();
        Respuesta GuardarCliente(Cliente cliente);
        Respuesta GenerarDocumento(Documento documento);
        Respuesta GenerarFormatos(Documento documento, bool esRegenerar);
        string abrirSDK(ConfiguracionContpaqi configuracion);
        string cerrarSDK();
        string abrirEmpresa(ConfiguracionContpaqi configuracion);
        string cerrarEmpresa();
        List<CatalogoEmpresasContpaq> listarEmpresas();
        List<CatalogoConceptosContpaq> listaConceptos();
        string abrirEmpresa(string rutaEmpresa);
        /// <summary>
        /// These report success only as a bool, unlike the separate open methods, which return a
        /// string message.
        /// </summary>
        bool abrirSdkEmpresa(ConfiguracionContpaqi configuracion);
        bool cerrarSdkEmpresa();
        void actualizarMensajeDocumentoContpaqi(Documento documento);
        SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura);
        Respuesta CancelarDocumento(Documento documento);
        void validacionErrorEstadoInvalido(bool cambiar);
        /// <summary>
        /// signalR is optional and defaults to false, so callers that leave it out keep the plain
        /// behaviour.
        /// </summary>
        Respuesta facturarControlFactura(ControlFactura controlFactura, bool signalR = false);
        Respuesta GenerarFormatosControlFactura(Documento documento, bool esRegenerar);
        Respuesta GuardarDatosFiscalesControlFactura(ControlFactura controlFactura);
    }
}
