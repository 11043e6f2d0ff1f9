/*
 * Builds the MySQL query for the product lines of one vale (@idVale), adding each product's code,
 * description, reference and sale quantity from the product table.
 */
using Common.Objetos;
using System.Linq;
using System.Text;


namespace Common.Querys
{
	public	class ConsultaVale
	{
        public StringBuilder productosVale()
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	A.idProductoVale,A.idVale,A.idProducto,A.cantidad,A.precio, ");
            resultado.Append("A.importe,B.codigoInterno,B.descripcion,B.productoReferencia,B.cantidadVenta ");
            resultado.Append(string.Format("from	{0} A ", Tablas.PRODUCTO_VALE));
            resultado.Append(string.Format("inner	join {0} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO));
            resultado.Append("where 1=1 ");
            resultado.Append("and idVale=@idVale ");
            return resultado;
        }
    }
}
