using Common.Cache;
using Common.Entities;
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
        /// Salida de almacén de los productos que adquiere el empleado.
        /// </summary>
        public int guardarMovimientosAdquisicion(AdquisicionEmpleado adquisicionEmpleado)
        {
            List<AjustesAlmacen> movimientos = (adquisicionEmpleado.productosAdquisicion ?? new List<ProductoAdquisicion>())
                .Select(producto => movimiento(producto.idProducto, producto.cantidad, TipoAjuste.SALIDA, OrigenAjuste.ADQUISICION_EMPLEADO,
                    adquisicionEmpleado.idAdquisicionEmpleado, adquisicionEmpleado.consecutivo, adquisicionEmpleado.idSucursalAdquisicion)).ToList();
            return repositorioAjustesAlmacen.guardarMovimientos(movimientos, adquisicionEmpleado.idAdquisicionEmpleado, OrigenAjuste.ADQUISICION_EMPLEADO, UsuarioLoginCache.username, this.tipoConexion);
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
