/*
 * Builds MySQL command text for purchase orders and their lines: a header lookup, line lookups per
 * order type, resetting a fill, setting a negotiated price and branch checks. Each method returns
 * a new StringBuilder with @-named parameters that the caller must bind and execute, and table
 * names come from Tablas. The class keeps no state. The idOrden column returned by buscarOrden is
 * the key that the line, reset and price statements filter on through @idOrden.
 */
using Common.Cache;
using Common.Objetos;
using Common.ValueObjects;
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaOrden
    {
        public StringBuilder buscarOrden()
        {
            StringBuilder querySB = new StringBuilder();
            querySB.Append("select idOrden,consecutivo,tipoOrden,idProveedor,idSucursal,fechaEntrega, ");
            querySB.Append("estatus,metodoSurtido,comentarios,maquina,referenciaOrden,solicitante, ");
            querySB.Append("usuarioSurtido,fechaSurtido,motivoCancelacion,usuarioCancelacion,fechaCancelacion, ");
            querySB.Append("usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion,vale,idSolicitaOrden ");
            querySB.Append(String.Format("from {0} ", Tablas.ORDEN));
            querySB.Append("where idSucursal=@idSucursal ");
            querySB.Append("and consecutivo=@consecutivo ");
            querySB.Append("and tipoOrden=@tipoOrden ");
            return querySB;
        }

        /// <summary>
        /// Each branch returns the same column names so that one reader can load any order type.
        /// Uniform and workshop lines are padded with fixed values: a sale quantity of 1 and a
        /// weight of 0.5. The catalog code is aliased to codigoInterno, and the price comes from
        /// costo for uniforms or from precio for workshop parts.
        /// </summary>
        public StringBuilder buscarProductosOrden(TipoOrden tipoOrden)
        {
            StringBuilder querySB = new StringBuilder();
            // The inner join has no ON clause here. The WHERE equality on idUniforme (or
            // idRefaccion below) is what pairs each order line with its catalog row.
            if(tipoOrden == TipoOrden.ORDEN_UNIFORME)
            {
                querySB.Append("select \tA.idProductoOrden,A.idOrden,A.idProducto,A.cantidadSolicitada,A.cantidadSurtida, ");
                querySB.Append("A.precioCompraActual,A.precioCompraOrden,A.idSucursal,A.estatusProducto, ");
                querySB.Append("A.productoReferencia, B.descripcion, B.codigo as codigoInterno, B.idProducto as productoReferencia, 1 as cantidadVenta, B.costo as precioVenta, 0.5 as peso ");
                querySB.Append(String.Format("from {0} A ",Tablas.PRODUCTO_ORDEN));
                querySB.Append(String.Format("inner join {0} B ",Tablas.UNIFORME));
                querySB.Append("where A.idOrden=@idOrden ");
                querySB.Append("and A.idProducto =B.idUniforme ");
            }
            else if(tipoOrden == TipoOrden.ORDEN_TALLER)
            {
                querySB.Append("select \tA.idProductoOrden,A.idOrden,A.idProducto,A.cantidadSolicitada,A.cantidadSurtida, ");
                querySB.Append("A.precioCompraActual,A.precioCompraOrden,A.idSucursal,A.estatusProducto, ");
                querySB.Append("A.productoReferencia, B.descripcion, B.codigo as codigoInterno, B.idRefaccion as productoReferencia,1 as cantidadVenta, B.precio as precioVenta, 0.5 as peso ");
                querySB.Append(String.Format("from {0} A ", Tablas.PRODUCTO_ORDEN));
                querySB.Append(String.Format("inner join {0} B ", Tablas.REFACCION));
                querySB.Append("where A.idOrden=@idOrden ");
                querySB.Append("and A.idProducto =B.idRefaccion ");
            }
            else 
            {
                querySB.Append("select A.idProductoOrden,A.idOrden,A.idProducto,A.cantidadSolicitada,A.cantidadSurtida, ");
                querySB.Append("A.precioCompraActual,A.precioCompraOrden,A.idSucursal,A.estatusProducto,A.productoReferencia, ");
                // The order line's own description wins unless it trims to an empty string. For
                // example, "  " has a trimmed length of 0, so the catalog description is used. A
                // NULL line description matches no WHEN case and falls to the ELSE branch as NULL.
                querySB.Append("(case length(trim(A.descripcion)) when 0 then B.descripcion else A.descripcion end) as descripcion, B.codigoInterno, B.productoReferencia, B.cantidadVenta, B.precioVenta, B.peso ");
                querySB.Append(String.Format("from {0} A ",Tablas.PRODUCTO_ORDEN));
                querySB.Append(String.Format("inner join {0} B ",Tablas.PRODUCTO));
                querySB.Append("where A.idOrden=@idOrden ");
                querySB.Append("and A.idProducto =B.idProducto ");
            }
            return querySB;
        }
        /// <summary>
        /// Two statements in one command text. The first puts the order header back to status 0
        /// with method 0 and an empty reference, filtered by order and type. The second zeroes the
        /// filled quantity and status of every line of that order, filtered by idOrden alone.
        /// </summary>
        public StringBuilder quitarSurtido() {             StringBuilder querySB = new StringBuilder();

            querySB.Append(string.Format("update {0} set estatus=0,metodoSurtido=0,referenciaOrden='' where idOrden=@idOrden and tipoOrden=@tipoOrden; ", Tablas.ORDEN));
            querySB.Append(string.Format("update {0} set cantidadSurtida=0,estatusProducto=0 where idOrden=@idOrden; ", Tablas.PRODUCTO_ORDEN));            
            return querySB;
        }
        public StringBuilder actualizarPrecioNegociado() {
            StringBuilder querySB = new StringBuilder();
            // Updates every line of the order that has the given product, so a product listed
            // twice gets the same price on both lines.
            querySB.Append(string.Format("update {0} set precioCompraOrden=@precioCompraOrden where idOrden=@idOrden and idProducto=@idProducto; ", Tablas.PRODUCTO_ORDEN));            
            return querySB;
        }

        public StringBuilder validarOrdenInternet()
        {
            StringBuilder querySB = new StringBuilder();
            // Returns a row only when the order id exists under the given branch. An empty result
            // means the order does not belong to that branch.
            querySB.Append(String.Format("select idOrden,consecutivo from {0} where idOrden=@idOrden and idSucursal=@idSucursal; ", Tablas.ORDEN));
            return querySB;
        }

        public StringBuilder listaOrdenSolicita()
        {
            StringBuilder querySB = new StringBuilder();
            // Lists every requester entry registered for the branch, as selectable id/name pairs.
            querySB.Append(String.Format("select idSolicitaOrden,idSucursal,solicita from {0} where idSucursal=@idSucursal; ", Tablas.SOLICITA_ORDEN));
            return querySB;
        }

    }
}
