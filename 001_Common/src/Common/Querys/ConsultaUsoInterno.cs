/*
 * Builds MySQL text for internal-use records, reading their lines from the product table for
 * FERRETERIA or the spare-part table for TALLER. It also draws a new consecutive together with a
 * time-based identifier.
 */
using Common.Objetos;
using Common.ValueObjects;
using System.Text;

namespace Common.Querys
{
    public class ConsultaUsoInterno
    {
        public StringBuilder seleccionarProductos(TipoUsoInterno tipo)
        {
            StringBuilder query = new StringBuilder();

            if(tipo == TipoUsoInterno.FERRETERIA)
            {
                query.Append("select A.idProductoUsoInterno,A.idUsoInterno,A.idProducto,B.codigoInterno,B.descripcion,A.cantidad,B.productoReferencia, B.cantidadVenta,A.precio,A.importe  ");
                query.Append(string.Format("from {0} A inner join {1} B on (A.idProducto=B.idProducto) where A.idUsoInterno=@idUsoInterno ", Tablas.PRODUCTO_USO_INTERNO, Tablas.PRODUCTO));
            }
            else if(tipo == TipoUsoInterno.TALLER)
            {
                // Aliases give TALLER rows the same columns as FERRETERIA, with cantidadVenta
                // fixed at 1. Any other tipo returns an empty builder.
                query.Append("select A.idProductoUsoInterno,A.idUsoInterno,A.idProducto,B.codigo as codigoInterno,B.descripcion,A.cantidad,B.idRefaccion as productoReferencia, 1 as cantidadVenta,A.precio,A.importe  ");
                query.Append(string.Format("from {0} A inner join {1} B on (A.idProducto=B.idRefaccion) where A.idUsoInterno=@idUsoInterno ", Tablas.PRODUCTO_USO_INTERNO, Tablas.REFACCION));
            }
            
            return query;
        }

        public StringBuilder selectSecuenciaIdentificador()
        {
            StringBuilder query = new StringBuilder();
            // The identifier is @CODIGO_MODELO followed by the first 16 characters of the
            // timestamp. That is 14 characters for date and time down to seconds plus the first 2
            // digits of %f, which makes hundredths of a second.
            query.Append("select obtenerSecuencia(@idFolio,@idSucursal) as consecutivo, CONCAT(@CODIGO_MODELO,left(date_format(NOW(3),'%Y%m%d%H%i%s%f'),16)) as idUsoInterno ");
            return query; 
        }

    }
}
