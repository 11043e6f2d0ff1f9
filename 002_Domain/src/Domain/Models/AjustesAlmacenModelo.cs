using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models
{
    public class AjustesAlmacenModelo : ModoConexion
    {
        private IRepositorioAjustesAlmacen repositorioAjustesAlmacen;

        public AjustesAlmacenModelo()
        {
            repositorioAjustesAlmacen = new RepositorioAjustesAlmacen();
        }

        /// <summary>
        /// Salida de almacén de los productos que adquiere el empleado; al cancelarse la adquisición, su entrada (una sola vez).
        /// </summary>
        public int guardarMovimientosAdquisicion(AdquisicionEmpleado adquisicionEmpleado)
        {
            bool esCancelacion = adquisicionEmpleado.estatus == EstatusAdquisicion.CANCELADO;
            OrigenAjuste origen = esCancelacion ? OrigenAjuste.CANCELACION : OrigenAjuste.ADQUISICION_EMPLEADO;
            List<AjustesAlmacen> movimientos = (adquisicionEmpleado.productosAdquisicion ?? new List<ProductoAdquisicion>())
                .Select(producto => movimiento(producto.idProducto, producto.cantidad, esCancelacion ? TipoAjuste.ENTRADA : TipoAjuste.SALIDA, origen,
                    adquisicionEmpleado.idAdquisicionEmpleado, adquisicionEmpleado.consecutivo, adquisicionEmpleado.idSucursalAdquisicion)).ToList();
            return repositorioAjustesAlmacen.guardarMovimientos(movimientos, adquisicionEmpleado.idAdquisicionEmpleado, origen, UsuarioLoginCache.username, this.tipoConexion);
        }

        /// <summary>
        /// Entrada a almacén de lo producido de cada producto de la producción.
        /// </summary>
        public int guardarMovimientosProduccion(Produccion produccion)
        {
            List<AjustesAlmacen> movimientos = produccion.productos
                .Select(producto => movimiento(producto.producto.idProducto, producto.cantidadProducida, TipoAjuste.ENTRADA, OrigenAjuste.PRODUCCION,
                    produccion.idProduccion, produccion.consecutivo, UsuarioLoginCache.sucursalActual.idSucursal)).ToList();
            return repositorioAjustesAlmacen.guardarMovimientos(movimientos, produccion.idProduccion, OrigenAjuste.PRODUCCION, UsuarioLoginCache.username, this.tipoConexion);
        }

        /// <summary>
        /// Movimientos de los productos de la remisión: salida al guardarla, generarla o rehabilitarla y entrada al cancelarla;
        /// con descuentoInventarioFísico (cambio de datos), sólo la diferencia de cada producto con su cantidad original. La cancelación
        /// y la rehabilitación no se validan contra los movimientos ya guardados: cada cambio de estatus de la remisión mueve una vez.
        /// </summary>
        public int guardarMovimientosRemision(RemisionDTO remisionDTO, IEnumerable<ProductoRemision> productosRemision, bool descuentoInventarioFísico)
        {
            bool esCancelacion = remisionDTO.estatus == EstatusVentas.CANCELADO;
            OrigenAjuste origen = esCancelacion ? OrigenAjuste.CANCELACION : origenRemision(remisionDTO.tipoRemision);
            List<AjustesAlmacen> movimientos = new List<AjustesAlmacen>();
            foreach (ProductoRemision producto in productosRemision)
            {
                double cantidad = descuentoInventarioFísico ? producto.cantidad - producto.cantidadOriginal : producto.cantidad;
                if (cantidad != 0)
                {
                    movimientos.Add(movimiento(producto.idProducto, Math.Abs(cantidad), (esCancelacion || cantidad < 0) ? TipoAjuste.ENTRADA : TipoAjuste.SALIDA, origen,
                        remisionDTO.idRemision, remisionDTO.consecutivo, UsuarioLoginCache.sucursalActual.idSucursal));
                }
            }
            return repositorioAjustesAlmacen.guardarMovimientos(movimientos, remisionDTO.idRemision, origen, remisionDTO.numeroViaje,
                !(remisionDTO.vieneDeRehabilitar || descuentoInventarioFísico || esCancelacion), UsuarioLoginCache.username, this.tipoConexion);
        }

        /// <summary>
        /// Movimientos de los productos de un viaje de la remisión que no se entregaron: regresan al almacén (o, sin regresarInventario, salen).
        /// </summary>
        public int guardarMovimientosRemisionNoEntregado(RemisionDTO remisionDTO, List<ProductoEnvio> productosViaje, bool regresarInventario)
        {
            OrigenAjuste origen = origenRemision(remisionDTO.tipoRemision);
            List<AjustesAlmacen> movimientos = productosViaje
                .Select(producto => movimiento(producto.idProducto, producto.cantidadEnviar, regresarInventario ? TipoAjuste.ENTRADA : TipoAjuste.SALIDA, origen,
                    remisionDTO.idRemision, remisionDTO.consecutivo, UsuarioLoginCache.sucursalActual.idSucursal)).ToList();
            return repositorioAjustesAlmacen.guardarMovimientos(movimientos, remisionDTO.idRemision, origen, remisionDTO.numeroViaje, false, UsuarioLoginCache.username, this.tipoConexion);
        }

        private static OrigenAjuste origenRemision(CatalogoTipoRemision tipoRemision)
        {
            switch (tipoRemision?.idTipo)
            {
                case 2: return OrigenAjuste.CREDITO;
                case 3: return OrigenAjuste.NOTA_SIN_ENVIO;
                case 4: return OrigenAjuste.CLIENTE_SE_LO_LLEVA;
                default: return OrigenAjuste.PEDIDO;
            }
        }

        private AjustesAlmacen movimiento(long idProducto, double cantidad, TipoAjuste tipo, OrigenAjuste origen, long idOrigen, int numeroOrigen, long idSucursal)
        {
            return new AjustesAlmacen
            {
                idProducto = idProducto,
                descripcion = origen.ToString(),
                idSucursal = idSucursal,
                tipo = tipo,
                fecha = DateTime.Now,
                origen = origen,
                idUsuario = UsuarioLoginCache.idUsuario,
                idOrigen = idOrigen,
                numeroOrigen = numeroOrigen,
                cantidad = cantidad
            };
        }
    }
}
