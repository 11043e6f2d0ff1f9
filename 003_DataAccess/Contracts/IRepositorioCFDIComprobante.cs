using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCFDIComprobante
    {
        CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura, TipoConexion tipoConexion);
        CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal, TipoConexion tipoConexion);
        CodigoFactura buscarCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion);
    }
}
