using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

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
            return repositorioCFDIComprobante.buscarCodigoFactura(codigoFacturacion, tipoConexion);
        }
    }
}
