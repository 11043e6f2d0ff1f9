/*
 * Moves invoice-portal programming between connections. Pending programming is read from Portal,
 * while saving, enriching and comment updates go to Local. procesarInformacionElemento resolves
 * each entry's billing code through CFDIComprobanteModelo. Entries whose code points at a remision
 * are filled from that remision, and its products become ProductoContpaqi rows; ticket codes and
 * codes that resolve to null leave the entry untouched. The list passed in is modified in place
 * and then returned.
 */
using Common.Cache;
using Common.Contpaqi;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class FacturaPortalModelo : ModoConexion
    {
        private IRepositorioPortalFacturas repositorioFacturas;
        private TicketModelo ticketModelo = new TicketModelo();
        /// <summary>
        /// Shared by every procesarRemision call to load the remision behind a billing code.
        /// </summary>
        private RemisionModelo remisionModelo = new RemisionModelo();


        public FacturaPortalModelo()
        {
            repositorioFacturas = new RepositorioPortalFacturas();
        }

        public List<PortalFacturas> buscarProgramacion(long idSucursal,EstatusCfdi estatus)
        {
            return repositorioFacturas.buscarProgramacion(idSucursal,estatus, TipoConexion.Portal);
        }

        public List<PortalFacturas> guardarProgramacion(List<PortalFacturas> listaProgramacion, ConfiguracionContpaqi configuracion)
        {
            return repositorioFacturas.guardarProgramacion(listaProgramacion, configuracion, TipoConexion.Local);
        }

        public List<PortalFacturas> procesarInformacionElemento(List<PortalFacturas> listaProgramacion)
        {
            foreach (PortalFacturas programacion in listaProgramacion)
            {
                procesarCodigoFactura(programacion);
            }
            return listaProgramacion;
        }

        private void procesarCodigoFactura(PortalFacturas programacion)
        {
            // A new CFDIComprobanteModelo is built for each entry. A null result skips the entry
            // with no error.
            CodigoFactura codigoFactura = new CFDIComprobanteModelo().buscarCodigoFactura(programacion.codigoFacturacion);
            if (codigoFactura != null)
            {
                switch (codigoFactura.elemento)
                {
                    // TICKET codes are matched but nothing is done for them. Any other element
                    // type falls through the switch with no action.
                    case TipoElemento.TICKET:
                        break;

                    case TipoElemento.REMISION:

                        procesarRemision(codigoFactura, programacion);
                        break;
                }
                    
            }
          
        }

        private void procesarRemision(CodigoFactura codigoFactura, PortalFacturas programacion)
        {
            Remision remision = remisionModelo.buscar(new RemisionDTO { idRemision = codigoFactura.idElemento});
            if (remision != null)
            {
                // Marks the entry as Procesado and copies the remision's id, status, consecutive
                // and creation date onto it. The creating user is the logged-in user from the
                // cache.
                programacion.idElemento = remision.idRemision;
                programacion.estatusElemento = remision.estatus;
                programacion.usuarioCreacion = UsuarioLoginCache.username;
                programacion.consecutivoElemento = remision.consecutivo;
                programacion.fechaElemento = remision.fechaCreacion;
                programacion.estatus = EstatusCfdi.Procesado;

                List<ProductoContpaqi> productosContpaqi = new List<ProductoContpaqi>();
                // Builds one product row per remision line, with quantity and price taken from the
                // line and the internal code used as the product code. Warehouse code, product
                // type and stock control are fixed values. idFacturaPortal is a string read with
                // long.Parse, so a non-numeric value throws FormatException before anything is
                // saved.
                foreach (ProductoRemision productoRemision in remision.productosRemision)
                {
                    productosContpaqi.Add(new ProductoContpaqi { idFacturaPortal=long.Parse(programacion.idFacturaPortal),idProducto =productoRemision.idProducto,codigoUnidadBase="",controlExistencia=1, tipoProducto = 1,codigoProducto=productoRemision.codigoInterno, codigoAlmacen="1",fechaAltaProducto=System.DateTime.Today, unidades =productoRemision.cantidad, precio=productoRemision.precio,fechaCreacion = System.DateTime.Now});
                }
                // The entry and its product rows go to the Local connection in a single repository
                // call.
                repositorioFacturas.procesarInformacionElemento(programacion, productosContpaqi, TipoConexion.Local);
            }
        }

        public List<ProductoContpaqi> productosProgramacion(PortalFacturas programacion)
        {
            return repositorioFacturas.productosProgramacion(programacion, TipoConexion.Portal);
        }

        public bool actualizarComentarios(PortalFacturas programacion)
        {
            return repositorioFacturas.actualizarComentarios(programacion, TipoConexion.Local);
        }
    }
}
