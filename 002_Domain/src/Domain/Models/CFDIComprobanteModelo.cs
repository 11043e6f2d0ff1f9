/*
 * Wraps the CFDI repository for Contpaqi invoicing on this model's connection. Billing codes are
 * saved and looked up by element or by code, and the Contpaqi configuration is read. Documents are
 * registered, then updated in separate steps for the document id, stamping, file generation,
 * generic data and message, and invoice sections are saved. Writing methods fill user fields from
 * UsuarioLoginCache first. The update methods return the same Documento when the repository
 * reports more than zero rows, and null otherwise.
 */
using Common.Cache;
using Common.Contpaqi;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;

namespace Domain.Models
{
    public class CFDIComprobanteModelo : ModoConexion
    {
        private IRepositorioCFDIComprobante repositorioCFDIComprobante;

        public CFDIComprobanteModelo()
        {
            repositorioCFDIComprobante = new RepositorioCFDIComprobante();
        }

        public CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura)
        {
            return repositorioCFDIComprobante.guardarCodigoFactura(codigoFactura, tipoConexion);
        }

        /// <summary>
        /// Código de facturación del elemento; sin código, uno vacío (idCodigoFactura en 0).
        /// </summary>
        public CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal)
        {
            return repositorioCFDIComprobante.buscarCodigoFactura(elemento, idElemento, idSucursal, tipoConexion) ?? new CodigoFactura();
        }

        public CodigoFactura buscarCodigoFactura(string codigoFacturacion)
        {
            // Unlike the overload above there is no ?? fallback, so callers must handle whatever
            // the repository returns.
            return repositorioCFDIComprobante.buscarCodigoFactura(codigoFacturacion, tipoConexion);
        }

        /// <summary>
        /// Configuración activa del SDK de Contpaqi para el tipo de acceso y la sucursal.
        /// </summary>
        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(string tipo, string maquina, long idSucursal)
        {
            return repositorioCFDIComprobante.obtenerConfiguracionContpaqi(tipo, maquina, idSucursal, tipoConexion);
        }

        /// <summary>
        /// Serie y folio del documento del elemento: los que ya tiene registrados o los siguientes de la serie.
        /// </summary>
        public Documento registrarDocumentoContpaqi(Documento documento)
        {
            // Both creator and modifier are set to the logged-in user before the repository call.
            documento.usuarioCreacion = UsuarioLoginCache.username;
            documento.usuarioModificacion = UsuarioLoginCache.username;
            return repositorioCFDIComprobante.registrarDocumentoContpaqi(documento, tipoConexion);
        }

        public Documento actualizarDocumentoContpaqi(Documento documento)
        {
            // Only the id update runs; no user field is stamped here, and zero affected rows
            // yields null.
            return repositorioCFDIComprobante.actualizarIdDocumento(documento, tipoConexion) > 0 ? documento : null;
        }

        public Documento actualizarTimbradoDocumentoContpaqi(Documento documento)
        {
            documento.usuarioModificacion = UsuarioLoginCache.username;
            // Stamper and modifier come from the session and are set before the update, so they
            // are saved with it.
            documento.usuarioTimbrado = UsuarioLoginCache.username;
            return repositorioCFDIComprobante.actualizarDocumentoContpaqi(documento, tipoConexion) > 0 ? documento : null;
        }

        public Documento actualizarGeneracionDocumentosContpaqi(Documento documento)
        {
            // As with the other updates, callers get null rather than an exception when no row
            // changes.
            return repositorioCFDIComprobante.actualizarGeneracionDocumentosContpaqi(documento, tipoConexion) > 0 ? documento : null;
        }

        public Documento actualizarDatosGenericosContpaqi(Documento documento)
        {
            return repositorioCFDIComprobante.actualizarDatosGenericosContpaqi(documento, tipoConexion) > 0 ? documento : null;
        }

        public void actualizarMensajeDocumentoContpaqi(Documento documento)
        {
            documento.usuarioModificacion = UsuarioLoginCache.username;
            // The repository's result is not returned, so callers cannot tell whether a row
            // changed.
            repositorioCFDIComprobante.actualizarMensajeDocumentoContpaqi(documento, tipoConexion);
        }

        public SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura)
        {
            // Creation time and user are overwritten with now and the session user, whatever the
            // caller set.
            seccionFactura.fechaCreacion = DateTime.Now;
            seccionFactura.usuarioCreacion = UsuarioLoginCache.username;
            return repositorioCFDIComprobante.guardarSeccionFactura(seccionFactura, tipoConexion);
        }
    }
}
