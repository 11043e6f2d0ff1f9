/*
 * Builds MySQL text for production orders and their product lines: creating the header, inserting
 * all lines in one multi-row statement, reading a header by consecutivo or its lines by
 * idProduccion, marking an order filled or cancelled, and a date-range report. Product ids and
 * quantities are written straight into the text from the entity objects, while header values stay
 * @ parameters. surtirCancelarProduccion can return several semicolon-separated statements that
 * run together as one command.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaProduccion
    {
        public StringBuilder entityAdd()
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("insert into {0} (idProduccion,solicita,entrega,consecutivo,estatus,comentarios,usuarioCancelacion,fechaCancelacion,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion,revisa,productoBase,cantidadProductoBase)", Tablas.PRODUCCION));
            query.Append("values (@idProduccion,@solicita,@entrega,@consecutivo,@estatus,@comentarios,@usuarioCancelacion,@fechaCancelacion,@fechaCreacion,@usuarioCreacion,@fechaModificacion,@usuarioModificacion,@revisa,@productoBase,@cantidadProductoBase) ");
            return query; 
        }

        public StringBuilder insertarProductos(List<Entities.ProductoProduccion> productos)
        {
            StringBuilder query = new StringBuilder(string.Format("insert into {0}(idProduccion,idProducto,cantidadSolicitada,comentarios) values ", Tablas.PRODUCTO_PRODUCCION));

            List<string> valores = new List<string>();
            foreach (ProductoProduccion producto in productos)
            {
                valores.Add(string.Format("(@idProduccion,{0},{1},'')", producto.producto.idProducto, producto.cantidadSolicitada));
            }

            query.Append(string.Join(",", valores)).Append(";");

            return query;
        }

        public StringBuilder buscarProduccion(bool buscarProductos = false)
        {
            StringBuilder query = new StringBuilder();

            // The two shapes are separate reads. Lines are looked up by idProduccion, a column the
            // header form returns after matching on consecutivo.
            if (buscarProductos)
            {
                query.Append("select A.idProductoProduccion, A.idProduccion, A.idProducto, A.cantidadSolicitada, A.cantidadProducida, A.comentarios, B.descripcion, ");
                query.Append("B.codigoInterno, B.productoReferencia, B.cantidadVenta ");
                query.Append(string.Format("from {0} A ", Tablas.PRODUCTO_PRODUCCION));
                query.Append(string.Format("inner join {0} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO));
                query.Append("where A.idProduccion=@idProduccion ");
            }
            else
            {
                // The base product is optional, so the left join and ifnull turn a missing product
                // into empty text or 0 instead of NULL.
                query.Append("select A.idProduccion, A.solicita, A.entrega, A.consecutivo, A.estatus, ifnull(A.comentarios,'') as comentarios, A.usuarioCancelacion, A.fechaCancelacion, A.fechaCreacion, ");
                query.Append("A.usuarioCreacion, A.fechaModificacion, A.usuarioModificacion, ifnull(A.revisa,'') as revisa, A.productoBase, ifnull(B.descripcion,'') as descripcionProductoBase, A.cantidadProductoBase, ");
                query.Append("ifnull(B.codigoInterno,'') as codigoInterno, ifnull(B.productoReferencia,0) as productoReferencia, ifnull(B.cantidadVenta,0) as cantidadVenta ");
                query.Append(string.Format("from {0} A ",Tablas.PRODUCCION));
                query.Append(string.Format("left join {0} B on (A.productoBase=B.idProducto) ",Tablas.PRODUCTO));
                query.Append("where consecutivo=@consecutivo ");
            }
            
            
            return query;
        }

        public StringBuilder surtirCancelarProduccion(EstatusOrden estatus, List<ProductoProduccion> productos = null)
        {
            StringBuilder query = new StringBuilder(string.Format("update {0} set estatus=@estatus, ", Tablas.PRODUCCION));
            query.Append("fechaModificacion=now(), ");
            query.Append("usuarioModificacion=@usuarioModificacion ");
            // Only SURTIDA records the reviewer and rewrites produced quantities. Any other status
            // updates just the status and audit columns and ignores productos.
            if (estatus == EstatusOrden.SURTIDA)
            {
                query.Append(", revisa=@revisa ");
            }
            query.Append("where idProduccion=@idProduccion;  ");
            if (estatus == EstatusOrden.SURTIDA)
            {
                if (productos != null && productos.Count() > 0)
                {
                    foreach (ProductoProduccion producto in productos)
                    {
                        // Each line is matched by order, product and line id together, with the
                        // produced quantity inlined. A null or empty list leaves only the header
                        // update.
                        query.Append(string.Format("update {0} set cantidadProducida={1} where idProduccion=@idProduccion and idProducto={2} and idProductoProduccion={3}; ",
                            Tablas.PRODUCTO_PRODUCCION,producto.cantidadProducida,producto.producto.idProducto,producto.idProductoProduccion
                            ));
                    }
                }
            }
            return query;
        }

        public StringBuilder reporte()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select 	A.idProduccion, A.consecutivo, A.solicita, A.entrega, C.codigoInterno, C.descripcion, ");
            query.Append("B.cantidadSolicitada, B.cantidadProducida, A.fechaCreacion, ");
            query.Append("A.estatus, ");
            // Status codes 0 to 4 map to names, and anything else maps to an empty string.
            query.Append("case A.estatus when 0 then 'EMITIDA' when 1 then 'SURTIDA_PARCIAL' when 2 then 'SURTIDA' when 3 then 'DESCONTINUADA' when 4 then 'CANCELADA' else '' end  as estado, ");
            query.Append("A.revisa ");
            query.Append(string.Format("from 	{0} A ",Tablas.PRODUCCION));
            // Inner joins yield one row per order line, so an order with three products appears
            // three times and an order without lines does not appear.
            query.Append(string.Format("inner	join {0} B on (A.idProduccion=B.idProduccion) ",Tablas.PRODUCTO_PRODUCCION));
            query.Append(string.Format("inner	join {0} C on (B.idProducto=C.idProducto) ",Tablas.PRODUCTO));
            query.Append("where 1=1 ");
            query.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            query.Append("order by A.consecutivo desc ");
            return query;
        }
    }
}
