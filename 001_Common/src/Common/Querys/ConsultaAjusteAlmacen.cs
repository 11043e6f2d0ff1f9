/*
 * Builds MySQL text for warehouse stock adjustments. It reads a product's current branch stock or
 * a uniform's stock, records an adjustment, overwrites the stock figure and records per-element
 * adjustment marks. Each method returns a new StringBuilder whose named @ parameters the caller
 * must bind. None of them runs anything against the database itself.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaAjusteAlmacen
    {

        public StringBuilder selectExistencia()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select	A.idLinea, ifnull(B.existencia,0) as existenciaActual, A.cantidadVenta ");
            query.Append(string.Format("from	{0} A ", Tablas.PRODUCTO));
            // The left join keeps the product row when the branch has no stock row yet, and ifnull
            // then reports existenciaActual as 0 instead of NULL; cantidadVenta comes back
            // alongside it from the product.
            query.Append(string.Format("left	join {0} B on (B.idProducto = A.idProducto and B.idSucursal = @idSucursal) ", Tablas.PRODUCTO_SUCURSAL));
            query.Append("where A.idProducto=@idProducto ");
            return query;
        }

        public StringBuilder selectExistenciaUniforme()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select	ifnull(A.existencia,0) as existenciaActual ");
            query.Append(string.Format("from	{0} A ", Tablas.UNIFORME));
            query.Append("where A.idUniforme=@idUniforme ");
            return query;
        }

        /// <summary>
        /// Returns any earlier mark with the same idElemento and tipoElemento, so a caller can see
        /// that an element was already adjusted before inserting another mark.
        /// </summary>
        public StringBuilder validarAjusteMovimientoExistente()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select	id, idElemento, tipoElemento, numeroViaje, fechaCreacion, usuarioCreacion ");
            query.Append(string.Format("from	{0} ", Tablas.AJUSTE_ALMACEN_ELEMENTO));
            query.Append("where idElemento=@idElemento ");
            query.Append("and tipoElemento=@tipoElemento ");
            return query;
        }

        public StringBuilder insertarAjusteMovimiento()
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("insert into {0}(idElemento, tipoElemento, numeroViaje, fechaCreacion, usuarioCreacion) values ", Tablas.AJUSTE_ALMACEN_ELEMENTO));
            // fechaCreacion comes from the server clock through now(), so there is no
            // @fechaCreacion parameter to bind.
            query.Append("(@idElemento,@tipoElemento,@numeroViaje,now(),@usuarioCreacion) ");
            return query;
        }

        public StringBuilder insertarAjusteAlmacen()
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("insert into {0}(idProducto, descripcion, idSucursal, tipo, fecha, origen, idUsuario, idOrigen, numeroOrigen, cantidad, cantidadAnterior, cantidadPosterior, cantidadVenta) values ", Tablas.AJUSTES_ALMACEN));
            query.Append("(@idProducto,@descripcion,@idSucursal,@tipo,@fecha,@origen,@idUsuario,@idOrigen,@numeroOrigen,@cantidad,@cantidadAnterior,@cantidadPosterior,@cantidadVenta) ");
            return query;
        }

        public StringBuilder actualizarExistencia()
        {
            StringBuilder query = new StringBuilder();
            // Upsert on the product-branch key. The first adjustment creates the row, and later
            // ones overwrite existencia with the absolute value passed rather than adding a delta,
            // so the caller must send the already computed posterior quantity.
            query.Append(string.Format("insert into {0}(idProducto, idSucursal, existencia) values (@idProducto,@idSucursal,@existencia) ", Tablas.PRODUCTO_SUCURSAL));
            query.Append("on duplicate key update existencia=@existencia ");
            return query;
        }
        
        
    }
}
