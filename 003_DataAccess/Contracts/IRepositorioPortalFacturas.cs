/*
 * Contract for the invoice portal schedule. It finds scheduled items by branch and CFDI status,
 * saves a list of them with a Contpaqi configuration, and reads one item's Contpaqi products. It
 * processes an item against such a product list and updates the item's comments.
 */
using Common.Contpaqi;
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioPortalFacturas
    {
        List<PortalFacturas> buscarProgramacion(long idSucursal, EstatusCfdi estatus, TipoConexion tipoConexion);
        List<PortalFacturas> guardarProgramacion(List<PortalFacturas> listaProgramacion, ConfiguracionContpaqi configuracion, TipoConexion tipoConexion);
        PortalFacturas procesarInformacionElemento(PortalFacturas programacion, List<ProductoContpaqi> productosContpaqi, TipoConexion tipoConexion);
        List<ProductoContpaqi> productosProgramacion(PortalFacturas programacion, TipoConexion tipoConexion);
        bool actualizarComentarios(PortalFacturas programacion, TipoConexion tipoConexion);
    }
}
