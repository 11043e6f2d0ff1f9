/*
 * Contract with one member that receives a list of ProductoVenta items.
 */
using Common.Views;
using System.Collections.Generic;

namespace Common.Contracts
{
    public interface IOpenerConversion
    {
        void convertirElemento(List<ProductoVenta> listaProductos);
    }
}
