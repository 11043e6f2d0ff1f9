/*
 * Builds SQL text for reading promotions and returns it as a StringBuilder for the caller to run
 * with its own parameters. Promotion rows can be fetched by consecutivo, by id, or as the active
 * ones for a base product. A list query takes optional status and line filters, and a last query
 * returns the product lines that have promotions. Base and promotional product details come from
 * two joins against the same product table, aliased B and C.
 */
using Common.Contpaqi;
using Common.Entities;
using System.Text;
using Common.Objetos;
using Common.ValueObjects;

namespace Common.Querys
{
    /// <summary>
    /// Holds no state, and each call returns a new builder.
    /// </summary>
    public class ConsultaPromocion
    {
        /// <summary>
        /// Left joins keep a promotion even when its base or promotional product row is missing,
        /// returning null product columns instead.
        /// </summary>
        public StringBuilder buscarPromocion()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idPromocion,A.codigo,A.consecutivo,A.descripcion,A.descripcionLarga, ");
            sb.Append("A.inicioVigencia,A.finVigencia,A.estatus,A.tipoPromocion, ");
            sb.Append("A.cantidadProductoBase,A.productoPromocion,A.cantidadProductoPromocion, ");
            sb.Append("A.procentajePromocion,A.sucursalAlta,A.fechaCreacion,A.usuarioCreacion, ");
            sb.Append("A.fechaModificacion,A.usuarioModificacion, ");
            sb.Append("B.codigoInterno as codigoInternoBase,B.idProducto as productoBase,B.descripcion as productoBaseDescripcion, ");
            sb.Append("C.codigoInterno as codigoInternoPromocion,C.idProducto as productoPromocion,C.descripcion as productoPromocionDescripcion, A.cantidadBase,A.sucursalPromocion ");
            sb.Append(string.Format("from {0} A ", Tablas.PROMOCION));
            sb.Append(string.Format("left join {0} B on (A.productoBase=B.idProducto) ", Tablas.PRODUCTO));
            sb.Append(string.Format("left join {0} C on (A.productoPromocion=C.idProducto) ", Tablas.PRODUCTO));
            sb.Append("where A.consecutivo=@consecutivo ");
            return sb;
        }

        /// <summary>
        /// Returns only promotions with estatus 1 whose validity window includes today's date on
        /// the database clock, in yyyy-MM-dd form. A promotion therefore applies on its first and
        /// last day. No product join is made, so product descriptions are not included.
        /// </summary>
        public StringBuilder buscarPromocionProducto()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idPromocion,A.codigo,A.consecutivo,A.descripcion,A.descripcionLarga, ");
            sb.Append("A.inicioVigencia,A.finVigencia,A.estatus,A.tipoPromocion, ");
            sb.Append("A.cantidadProductoBase,A.productoPromocion,A.cantidadProductoPromocion, ");
            sb.Append("A.procentajePromocion,A.sucursalAlta,A.fechaCreacion,A.usuarioCreacion, ");
            sb.Append("A.fechaModificacion,A.usuarioModificacion, ");
            sb.Append("A.productoBase, A.cantidadBase, A.sucursalPromocion ");
            sb.Append(string.Format("from {0} A ", Tablas.PROMOCION));
            sb.Append("where A.productoBase=@productoBase ");
            sb.Append("and estatus=1 and DATE_FORMAT(now(),'%Y-%m-%d') between inicioVigencia and finVigencia ");            
            return sb;
        }

        /// <summary>
        /// Same columns and joins as buscarPromocion, keyed by idPromocion instead of consecutivo.
        /// </summary>
        public StringBuilder promocionPorId()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idPromocion,A.codigo,A.consecutivo,A.descripcion,A.descripcionLarga, ");
            sb.Append("A.inicioVigencia,A.finVigencia,A.estatus,A.tipoPromocion, ");
            sb.Append("A.cantidadProductoBase,A.productoPromocion,A.cantidadProductoPromocion, ");
            sb.Append("A.procentajePromocion,A.sucursalAlta,A.fechaCreacion,A.usuarioCreacion, ");
            sb.Append("A.fechaModificacion,A.usuarioModificacion, ");
            sb.Append("B.codigoInterno as codigoInternoBase,B.idProducto as productoBase,B.descripcion as productoBaseDescripcion, ");
            sb.Append("C.codigoInterno as codigoInternoPromocion,C.idProducto as productoPromocion,C.descripcion as productoPromocionDescripcion, A.cantidadBase, A.sucursalPromocion ");
            sb.Append(string.Format("from {0} A ", Tablas.PROMOCION));
            sb.Append(string.Format("left join {0} B on (A.productoBase=B.idProducto) ", Tablas.PRODUCTO));
            sb.Append(string.Format("left join {0} C on (A.productoPromocion=C.idProducto) ", Tablas.PRODUCTO));
            sb.Append("where A.idPromocion=@idPromocion ");
            return sb;
        }

        /// <summary>
        /// A negative estatus lists every status, and an idLinea of 0 or less skips the line
        /// filter. Both values are ints written straight into the text.
        /// </summary>
        public StringBuilder listaPromociones(int estatus, int idLinea)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idPromocion, ");
            sb.Append("A.codigo, ");
            sb.Append("A.consecutivo, ");
            sb.Append("A.descripcion, ");
            sb.Append("A.descripcionLarga, ");
            // Only inicioVigencia is turned into dd/mm/yyyy text. finVigencia keeps its column
            // type, so the two dates come back in different forms.
            sb.Append("DATE_FORMAT(A.inicioVigencia,'%d/%m/%Y') as inicioVigencia, ");
            sb.Append("A.finVigencia, ");
            sb.Append("B.codigoInterno as codigoInternoBase, ");
            sb.Append("A.productoBase, ");
            sb.Append("B.descripcion as productoBaseDescripcion, ");
            sb.Append("A.cantidadProductoBase, ");
            sb.Append("A.productoPromocion as productoPromocion, ");
            sb.Append("C.codigoInterno as codigoInternoPromocion, ");
            sb.Append("C.descripcion as productoPromocionDescripcion, ");
            sb.Append("A.cantidadProductoPromocion, ");
            sb.Append("A.procentajePromocion, ");
            sb.Append("A.estatus, ");
            sb.Append("A.tipoPromocion, ");
            sb.Append("A.fechaCreacion, ");
            sb.Append("A.usuarioCreacion, ");
            sb.Append("A.fechaModificacion, ");
            sb.Append("A.usuarioModificacion, ");            
            sb.Append("A.sucursalAlta, ");
            sb.Append("A.cantidadBase, ");
            sb.Append("A.sucursalPromocion, ");
            sb.Append("D.descripcion as sucursalPromocionStr ");
            sb.Append(string.Format("from {0} A ",Tablas.PROMOCION));
            sb.Append(string.Format("left join {0} B on (A.productoBase=B.idProducto) ", Tablas.PRODUCTO));
            sb.Append(string.Format("left join {0} C on (A.productoPromocion=C.idProducto) ", Tablas.PRODUCTO));
            sb.Append(string.Format("left join {0} D on (A.sucursalPromocion=D.idSucursal) ", Tablas.SUCURSAL));
            sb.Append(string.Format("where 1=1 "));
            if(estatus>-1)
            {
                sb.Append(string.Format("and A.estatus={0} ", estatus));
            }
            if(idLinea>0)
            {
                // Filtering on B after a left join drops promotions that have no base product row
                // whenever a line is given.
                sb.Append(string.Format("and B.idLinea={0} ", idLinea));
            }
            sb.Append("ORDER by A.consecutivo");
            return sb;
        }

        /// <summary>
        /// Lists each product line that has at least one promotion on a base product, once per
        /// line. The result is sorted by its first column, idLinea.
        /// </summary>
        public StringBuilder obtenerLineasPromocion()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select 	distinct C.idLinea, C.descripcion ");
            sb.Append(string.Format("from promocion A ", Tablas.PROMOCION));
            sb.Append(string.Format("inner	join {0} B on (A.productoBase=B.idProducto) ", Tablas.PRODUCTO));
            sb.Append(string.Format("inner	join {0} C on (B.idLinea=C.idLinea) ", Tablas.LINEA));
            sb.Append("order 	by 1 ");
            return sb;
        }

    }

}
