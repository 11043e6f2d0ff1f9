/*
 * Builds the SQL text for product data: inserts and updates of the product table and its
 * per-branch rows, product lookups, the branch catalog, a negative-stock listing, product comments
 * and pending-delivery reports. Each method returns a new StringBuilder whose statement names its
 * values as @parameters, so the caller must bind every parameter the chosen text contains before
 * running it. Table names come from the Tablas constants, except in entregasPendientes3, which
 * writes them literally. No method keeps state between calls. Product-wide columns and branch
 * columns such as stock, location and reorder point live in separate tables joined on idProducto,
 * and branch rows are also keyed by idSucursal.
 */
using Common.Objetos;
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    /// <summary>
    /// Clase de consultas de la tabla productoremision
    /// Proyecto: CallCenter
    /// </summary>
    public class ConsultaProducto
    {

        /// <summary>
        /// Actualizar el producto.
        /// </summary>
        /// <returns></returns>
        public StringBuilder actualizarProducto(Boolean vieneDeActualizacionInternet)
        {
            // Every SET fragment ends in a comma and a space. Only the last column, peso, has no
            // comma so that the WHERE clause can follow, so a column added after peso must move
            // that comma.
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Tablas.PRODUCTO));
            query.Append("set codigoBarra=@codigoBarra, ");
            query.Append("codigoInterno=@codigoInterno, ");
            query.Append("descripcion=@descripcion, ");
            query.Append("descripcion2=@descripcion2, ");
            query.Append("precioVenta=@precioVenta, ");
            query.Append("precioCompra=@precioCompra, ");
            query.Append("cantidadVenta=@cantidadVenta, ");
            query.Append("idLinea=@idLinea, ");
            query.Append("idSublinea=@idSublinea, ");
            query.Append("idMarca=@idMarca, ");
            query.Append("idProveedor=@idProveedor, ");
            query.Append("reorden=@reorden, ");
            query.Append("productoReferencia=@productoReferencia, ");
            query.Append("codigoCompuesto=@codigoCompuesto, ");

            //Si no viene de descarga significa que se guarda en sucursal y estos valores si cambian
            if (!vieneDeActualizacionInternet)
            {
                // When the flag is true these stock and planning columns are left out of the text
                // entirely, so the caller need not bind their parameters and the stored values
                // stay as they are.
                query.Append("existencia=@existencia, ");
                query.Append("idUbicacion=@idUbicacion, ");
                query.Append("diasEntregaProveedor=@diasEntregaProveedor, ");
                query.Append("diasSeguridad=@diasSeguridad, ");
                query.Append("cicloRevision=@cicloRevision, ");
                query.Append("minimo=@minimo, ");
                query.Append("maximo=@maximo, ");
                query.Append("clasificacion=@clasificacion, ");
                query.Append("promedioVentaDiario=@promedioVentaDiario, ");
                query.Append("restriccionCompra=@restriccionCompra, ");
                query.Append("idDisponibilidadProducto=@idDisponibilidadProducto, ");
                query.Append("disponibleEnSucursal=@disponibleEnSucursal, ");
                query.Append("esPropio=@esPropio, ");
                query.Append("esEstacionario=@esEstacionario, ");
            }

            query.Append("idUnidadCompra=@idUnidadCompra, ");
            query.Append("codigoFiscal=@codigoFiscal, ");
            query.Append("idUnidadMedida=@idUnidadMedida, ");
            query.Append("porcentajePrecio=@porcentajePrecio, ");
            query.Append("aplicaIva=@aplicaIva, ");
            query.Append("estatus=@estatus, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("usuarioModificacion=@usuarioModificacion, ");
            query.Append("idUnidad=@idUnidad, ");
            query.Append("objImpuesto=@objImpuesto, ");
            query.Append("impuesto=@impuesto, ");
            query.Append("tipoFactor=@tipoFactor, ");
            query.Append("tasaCuota=@tasaCuota, ");
            query.Append("peso=@peso ");
            // Only the row with this idProducto is touched, and an id that matches no row changes
            // nothing.
            query.Append("where idProducto=@idProducto");
            return query;
        }

        /// <summary>
        /// Actualizar los datos de producto sucursal.
        /// </summary>
        /// <returns></returns>
        public StringBuilder actualizarProductoSucursal()
        {
            StringBuilder query = new StringBuilder();
            // Branch values are keyed by both product and branch, so one product can hold a
            // different stock, location and reorder point in each branch. clasificacion and
            // promedioVentaDiario are written only by the insert in guardarProductoSucursal and
            // are not changed here.
            query.Append(string.Format("update {0} ", Tablas.PRODUCTO_SUCURSAL));
            query.Append("set reorden=@reorden, ");
            query.Append("existencia=@existencia, ");
            query.Append("idUbicacion=@idUbicacion, ");
            query.Append("estatus=@estatus, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("multiplo=@multiplo, ");
            query.Append("capacidadMaxima=@capacidadMaxima ");
            query.Append("where idProducto=@idProducto ");
            query.Append("and idSucursal=@idSucursal");

            return query;
        }

        /// <summary>
        /// Obtener el producto por su id.
        /// </summary>
        /// <returns></returns>
        public StringBuilder obtenerProductoPorId()
        {
            StringBuilder query = new StringBuilder();

            // clasificacion is read from the branch row B rather than from the product row A. Both
            // A.fechaModificacion and B.fechaModificacion are selected.
            query.Append("select A.idProducto, A.codigoInterno, A.codigoBarra, A.descripcion, A.descripcion2, A.precioVenta, A.precioCompra, A.cantidadVenta, A.idLinea, A.idSublinea, A.idMarca, A.idProveedor, ");
            query.Append("A.productoReferencia, A.codigoCompuesto, A.diasEntregaProveedor, A.diasSeguridad, A.cicloRevision, A.minimo, A.maximo, B.clasificacion, A.promedioVentaDiario, A.restriccionCompra, A.idUnidadCompra, ");
            query.Append("A.idDisponibilidadProducto, A.codigoFiscal, A.idUnidadMedida, A.porcentajePrecio, A.disponibleEnSucursal, A.esPropio, A.esEstacionario, A.aplicaIva, A.usuarioCreacion, A.fechaCreacion, A.fechaModificacion, A.usuarioModificacion, ");
            query.Append("B.idSucursal, B.reorden, B.existencia, B.idUbicacion, B.estatus, B.fechaModificacion,A.idUnidad,A.objImpuesto,A.impuesto,A.tipoFactor,A.tasaCuota,A.peso, ");
            query.Append("B.multiplo, B.capacidadMaxima ");
            query.Append(string.Format("from {0} A ", Tablas.PRODUCTO));
            // Because this is an inner join, a product that has no row for the given branch
            // returns no rows at all, even though the product exists.
            query.Append(string.Format("inner join {0} B on (A.idProducto=B.idProducto)", Tablas.PRODUCTO_SUCURSAL));
            query.Append("where A.idProducto=@idProducto ");
            query.Append("and B.idSucursal=@idSucursal");

            return query;
        }

        /// <summary>
        /// Guardar el producto sucursal
        /// </summary>
        /// <returns></returns>
        public StringBuilder guardarProductoSucursal()
        {
            StringBuilder query = new StringBuilder();

            // The column list and the values list must keep the same order and count. idProducto
            // is supplied by the caller and is not generated by this statement.
            query.Append(string.Format("insert into {0} (idProducto,idSucursal,reorden,existencia,idUbicacion,clasificacion,estatus,fechaModificacion,promedioVentaDiario,multiplo,capacidadMaxima) values ", Tablas.PRODUCTO_SUCURSAL));
            query.Append("(@idProducto,@idSucursal,@reorden,@existencia,@idUbicacion,@clasificacion,@estatus,@fechaModificacion,@promedioVentaDiario,@multiplo,@capacidadMaxima)");
            return query;
        }

        /// <summary>
        /// Alta de producto
        /// </summary>
        /// <returns></returns>
        public StringBuilder guardarProducto()
        {
            StringBuilder query = new StringBuilder();

            // The insert writes all 45 columns, including the stock and planning columns that
            // actualizarProducto skips for internet updates, so every parameter must be bound for
            // a new product.
            query.Append(string.Format("insert into {0} (idProducto,codigoInterno,codigoBarra,descripcion,descripcion2,precioVenta,precioCompra,cantidadVenta,idLinea,idSublinea,idMarca,idProveedor,reorden,existencia,idUbicacion,productoReferencia,codigoCompuesto,diasEntregaProveedor,diasSeguridad,cicloRevision,minimo,maximo,clasificacion,promedioVentaDiario,restriccionCompra,idUnidadCompra,idDisponibilidadProducto,codigoFiscal,idUnidadMedida,porcentajePrecio,disponibleEnSucursal,esPropio,esEstacionario,aplicaIva,estatus,usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion,idUnidad,objImpuesto,impuesto,tipoFactor,tasaCuota,peso) values ", Tablas.PRODUCTO));
            query.Append("(@idProducto,@codigoInterno,@codigoBarra,@descripcion,@descripcion2,@precioVenta,@precioCompra,@cantidadVenta,@idLinea,@idSublinea,@idMarca,@idProveedor,@reorden,@existencia,@idUbicacion,@productoReferencia,@codigoCompuesto,@diasEntregaProveedor,@diasSeguridad,@cicloRevision,@minimo,@maximo,@clasificacion,@promedioVentaDiario,@restriccionCompra,@idUnidadCompra,@idDisponibilidadProducto,@codigoFiscal,@idUnidadMedida,@porcentajePrecio,@disponibleEnSucursal,@esPropio,@esEstacionario,@aplicaIva,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion,@idUnidad,@objImpuesto,@impuesto,@tipoFactor,@tasaCuota,@peso)");


            return query;
        }

        #region ACTUALIZACIONES EXTERNAS

        /// <summary>
        /// Actualizar precios
        /// </summary>
        /// <returns></returns>
        public StringBuilder actualizarPrecioProducto()
        {
            StringBuilder query = new StringBuilder();
            // Sets the sale and purchase prices together and stamps the modification date and
            // user. actualizarPrecioCompraProducto below changes only the purchase price.
            query.Append(string.Format("update {0} ", Tablas.PRODUCTO));
            query.Append("set precioVenta=@precioVenta, ");
            query.Append("precioCompra=@precioCompra, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("usuarioModificacion=@usuarioModificacion ");
            query.Append("where idProducto=@idProducto");

            return query;
        }


        /// <summary>
        /// Actualizar precio de compra
        /// </summary>
        /// <returns></returns>
        public StringBuilder actualizarPrecioCompraProducto()
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Tablas.PRODUCTO));
            query.Append("set precioCompra=@precioCompra, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("usuarioModificacion=@usuarioModificacion ");
            query.Append("where idProducto=@idProducto");

            return query;
        }
        #endregion

        /// <summary>
        /// Buscar codigo interno o de barra del producto
        /// </summary>
        /// <returns></returns>
        public StringBuilder buscarCodigoInternoBarra(Boolean validarCodigoInterno)
        {
            StringBuilder query = new StringBuilder();
            // When the flag is true the search uses @codigoInterno, otherwise @codigoBarra, so
            // only that one parameter needs binding. The stored code is trimmed before comparing
            // but the parameter is not, so a value with surrounding spaces finds nothing. Only
            // active products (estatus=1) match, and several ids come back if more than one active
            // product shares the code.
            if (validarCodigoInterno)
            {
                query.Append(string.Format("select idProducto from {0} where trim(codigoInterno)=@codigoInterno and estatus=1", Tablas.PRODUCTO));
            }
            else
            {
                query.Append(string.Format("select idProducto from {0} where trim(codigoBarra)=@codigoBarra and estatus=1", Tablas.PRODUCTO));
            }

            return query;
        }

        /// <summary>
        /// Obtener el catalago de productos
        /// </summary>
        /// <returns></returns>
        public StringBuilder obtenerCatalogoProducto()
        {
            StringBuilder query = new StringBuilder();
            // Product rows show 'SI' in tienePromo or tieneComentarios when the left-joined count
            // row exists and an empty string otherwise. They also carry 0 in esPaquete and the
            // modification date as day/month/year text.
            query.Append("select 	A.idProducto,A.codigoInterno,A.descripcion,A.descripcion2,A.precioVenta,A.precioCompra,B.existencia,concat('[',C.claveUbicacion,']-',C.descripcion) as zona, (case when D.tienePromo is null then '' else 'SI' end) as tienePromo, 0 as esPaquete, (case when E.tieneComentarios is null then '' else 'SI' end) as tieneComentarios,DATE_FORMAT(A.fechaModificacion,'%d/%m/%Y') as fechaModificacion, A.peso ");
            // The derived table keeps active products whose productoReferencia names an active
            // product, minus two fixed ids, and carries that referenced product's own
            // productoReferencia forward. Stock and location are then read from the branch row of
            // that id. For example, product X referencing Y, where Y references itself, shows Y's
            // stock, and a product that references itself shows its own.
            query.Append("from 	(select distinct A.idProducto,A.codigoInterno,A.descripcion,A.descripcion2,A.precioVenta,A.precioCompra,B.productoReferencia,A.fechaModificacion,A.peso ");
            query.Append(string.Format("from 	{0} A ", Tablas.PRODUCTO));
            query.Append(string.Format("inner	join (select distinct idProducto,productoReferencia from {0} where estatus=1 and idProducto not in (202018020514103786,202018020514101253)) B on (A.productoReferencia=B.idProducto) ", Tablas.PRODUCTO));
            query.Append("where 	A.estatus=1 ) A ");
            query.Append(string.Format("inner	join {0} B on (A.productoReferencia=B.idProducto) ", Tablas.PRODUCTO_SUCURSAL));
            query.Append(string.Format("inner	join {0} C on (B.idUbicacion=C.idUbicacion) ", Tablas.UBICACION));
            query.Append("left	join ( ");
            // Counts promotions with estatus 0 or 1 whose validity range contains today's date,
            // compared as a year-month-day string. Grouping by base product gives at most one
            // joined row per product, so catalog rows are not multiplied.
            query.Append("select 	count(0) as tienePromo, ");
            query.Append("productoBase as idProducto ");
            query.Append(string.Format("from 	{0} ", Tablas.PROMOCION));
            query.Append("where 	estatus in (0,1) ");
            query.Append("and 	DATE_FORMAT(now(),'%Y-%m-%d') between inicioVigencia and finVigencia ");
            query.Append("group	by productoBase ");
            query.Append(") D on (A.idProducto=D.idProducto) ");
            query.Append("left	join ( ");
            // Grouping by product again yields one row per product, so this join only flags
            // whether any comment exists.
            query.Append("select	count(0) as tieneComentarios, ");
            query.Append("idProducto ");
            query.Append(string.Format("from 	{0} ", Tablas.COMENTARIO_PRODUCTO));
            query.Append("group	by idProducto ");
            query.Append(") E on (A.idProducto=E.idProducto) ");
            // The branch filter applies only to the product half of the union.
            query.Append("where	B.idSucursal=@idSucursal ");
            // Package rows must line up column by column with the 13 product columns. idPaquete
            // takes the place of idProducto and codigo of the code, and the description gets a
            // PAQ- prefix. Prices, stock and weight are 0, the zone is N/A, tienePromo is NO and
            // esPaquete is 1. Packages are not filtered by branch or status.
            query.Append(" union all ");
            query.Append(" select 	idPaquete,codigo,concat('PAQ-',descripcion),descripcion,0,0, 0,'N/A','NO',1,'','' as fechaModificacion, 0 as peso ");
            query.Append(string.Format(" from {0} ", Tablas.PAQUETE));
            // The ORDER BY sorts the whole union by description, so packages sort together under
            // their PAQ- prefix.
            query.Append("order 	by descripcion ");
            return query;
        }

        /// <summary>
        /// Inventario negativo
        /// </summary>
        /// <returns></returns>
        public StringBuilder inventarioNegativo()
        {
            StringBuilder query = new StringBuilder();
            // Uses the same product-to-reference chain as the catalog, but without the two
            // excluded ids. It keeps rows whose branch stock is zero or below, so zero stock is
            // listed too.
            query.Append("select 	A.codigoInterno,A.descripcion,B.existencia,concat('[',C.claveUbicacion,']-',C.descripcion) as zona ");
            query.Append("from 	(select distinct A.idProducto,A.codigoInterno,A.descripcion,A.descripcion2,A.precioVenta,A.precioCompra,B.productoReferencia,A.fechaModificacion ");
            query.Append(string.Format("from 	{0} A ", Tablas.PRODUCTO));
            query.Append(string.Format("inner	join (select distinct idProducto,productoReferencia from {0} where estatus=1) B on (A.productoReferencia=B.idProducto) ", Tablas.PRODUCTO));
            query.Append("where 	A.estatus=1 ) A ");
            query.Append(string.Format("inner	join {0} B on (A.productoReferencia=B.idProducto) ", Tablas.PRODUCTO_SUCURSAL));
            query.Append(string.Format("inner	join {0} C on (B.idUbicacion=C.idUbicacion) ", Tablas.UBICACION));
            query.Append("where	B.idSucursal=@idSucursal ");
            query.Append("and	    B.existencia <= 0 ");
            query.Append("order 	by descripcion ");
            return query;
        }

        /// <summary>
        /// Guardar comentario del producto
        /// </summary>
        /// <returns></returns>
        public StringBuilder guardarComentarioProducto()
        {
            StringBuilder query = new StringBuilder();
            // The comment id is supplied by the caller.
            query.Append(string.Format("insert into {0} (idComentarioProducto,idProducto,comentario,fechaCreacion,usuarioCreacion) values ", Tablas.COMENTARIO_PRODUCTO));
            query.Append("(@idComentarioProducto,@idProducto,@comentario,@fechaCreacion,@usuarioCreacion)");
            return query;
        }

        /// <summary>
        /// Eliminar comentario producto
        /// </summary>
        /// <returns></returns>
        public StringBuilder eliminarComentarioProducto()
        {
            StringBuilder query = new StringBuilder();
            // Deletion is keyed by the comment id alone, so the caller passes no product id.
            query.Append(string.Format("delete from {0} where idComentarioProducto=@idComentarioProducto ", Tablas.COMENTARIO_PRODUCTO));
            return query;
        }

        /// <summary>
        /// Actualizar el peso del producto
        /// </summary>
        /// <returns></returns>
        public StringBuilder actualizarPesoProducto()
        {
            StringBuilder query = new StringBuilder();
            // Changes only the weight and does not stamp the modification date or user, unlike the
            // price updates.
            query.Append(string.Format("update {0} ", Tablas.PRODUCTO));
            query.Append("set peso=@peso ");
            query.Append("where idProducto=@idProducto");

            return query;
        }

        /// <summary>
        /// Entregas pendientes
        /// </summary>
        /// <returns></returns>
        public StringBuilder entregasPendientes2(long idProducto=0)
        {
            StringBuilder query = new StringBuilder();          
            // With a product id above zero, the rows come back as separate columns for that
            // product. With the default 0, all products are included and each row is one text
            // value named insertar, shaped as
            // (idProducto,consecutivo,numeroViaje,cantidad,estatus,@idSucursal).
            if (idProducto > 0)
            {
                query.Append("select C.idProducto, A.consecutivo, B.numeroViaje, sum(C.cantidad) as cantidad, B.estatus ");
            }
            else
            {
                query.Append("select concat('(',C.idProducto,',',A.consecutivo,',',B.numeroViaje,',',(cast(sum(C.cantidad) as char)),',',ANY_VALUE(B.estatus),',@idSucursal)') as insertar ");
            }
            query.Append(string.Format("from {0} A ",Tablas.REMISION));
            query.Append(string.Format("inner join {0} B on (A.idRemision=B.idRemision) ",Tablas.FLUJO_REMISION));
            // Four fixed product ids are left out of every delivery.
            query.Append(string.Format("inner join {0} C on (A.idRemision=C.idRemision and C.idProducto not in (202018020514106307,202018020514106592,202018020514109970,202019020514109970)) ",Tablas.PRODUCTO_REMISION));
            query.Append("where 1=1 ");
            if (idProducto > 0)
            {
                query.Append("and C.idProducto=@idProducto ");
            }
            // Only flow statuses 0 to 3 are counted, and only for remisions whose delivery date is
            // on or after a fixed cutoff.
            query.Append("and B.estatus in (0,1,2,3) ");
            query.Append("and A.entrega>='2025-08-12' ");
            // Quantities are summed per remision, trip and product, so a remision split over two
            // trips yields two rows. The ORDER BY wraps the quantity in ANY_VALUE because the raw
            // quantity is not grouped.
            query.Append("group by A.idRemision,B.numeroViaje,C.idProducto ");
            query.Append("order by ANY_VALUE(C.cantidad) desc ");
            return query;
        }

        /// <summary>
        /// Entregas pendientes
        /// </summary>
        /// <returns></returns>
        public StringBuilder entregasPendientes3(long idProducto = 0)
        {
            StringBuilder query = new StringBuilder();
            // Has the same two output shapes as entregasPendientes2. Here consecutivo is text, so
            // in the tuple it is wrapped in quotes, written as doubled single quotes inside the
            // SQL literal.
            if (idProducto > 0)
            {
                query.Append("select idProducto, consecutivo, numeroViaje, cantidad, estatus ");
            }
            else
            {
                query.Append("select concat('(',idProducto,',''',consecutivo,''',',numeroViaje,',',(cast(cantidad as char)),',',estatus,',@idSucursal)') as insertar ");
            }

            query.Append("from ( ");
            // Remisions get the prefix R- and transfers T- so the two sources stay distinct after
            // merging. Remisions are filtered on their delivery date and transfers on their
            // creation date, both against the same cutoff.
            query.Append("select	C.idProducto, concat('R-',A.consecutivo) as consecutivo, B.numeroViaje, sum(C.cantidad) as cantidad, B.estatus ");
            query.Append("from 	remision A ");
            query.Append("inner 	join flujoremision B on (A.idRemision=B.idRemision) ");
            query.Append("inner 	join productoremision C on (A.idRemision=C.idRemision and C.idProducto not in (202018020514106307,202018020514106592,202018020514109970,202019020514109970)) ");
            query.Append("where 	1=1 ");
            if (idProducto > 0)
            {
                query.Append("and 	C.idProducto=@idProducto ");
            }
            query.Append("and 	B.estatus in (0,1,2,3) ");
            query.Append("and 	A.entrega>='2025-08-12' ");
            query.Append("group 	by A.idRemision,B.numeroViaje,C.idProducto ");
            // UNION ALL keeps every row from both sources, including identical ones.
            query.Append("union 	all ");
            query.Append("select	C.idProducto, concat('T-',A.consecutivo) as consecutivo, B.numeroViaje, sum(C.cantidad) as cantidad, B.estatus ");
            query.Append("from 	traspaso A ");
            query.Append("inner 	join flujotraspaso B on (A.idTraspaso=B.idTraspaso) ");
            query.Append("inner 	join productotraspaso C on (A.idTraspaso=C.idTraspaso and C.idProducto not in (202018020514106307,202018020514106592,202018020514109970,202019020514109970)) ");
            query.Append("where 	1=1 ");
            if (idProducto > 0)
            {
                query.Append("and 	C.idProducto=@idProducto ");
            }
            query.Append("and 	B.estatus in (0,1,2,3) ");
            query.Append("and 	A.fechaCreacion>='2025-08-12' ");
            query.Append("group 	by A.idTraspaso,B.numeroViaje,C.idProducto) A ");
            // Sorting is on the prefixed text, so the order is textual rather than numeric. All T-
            // rows come before R- rows in descending order, and R-9 comes before R-10 because '9'
            // is greater than '1'.
            query.Append("order 	by ANY_VALUE(consecutivo) desc , ANY_VALUE(numeroViaje) asc");
            return query;

        }

        /// <summary>
        /// Entregas pendientes
        /// </summary>
        /// <returns></returns>
        public StringBuilder entregasPendientes(long idProducto = 0)
        {
            StringBuilder query = new StringBuilder();
            // The product id is written into the call text as a number and only @idSucursal is
            // bound. The first argument is 0 here and 1 in entregasPendientesFrentes, and the
            // default idProducto of 0 is passed as is.
            query.Append(string.Format("call accionesEntregasPendientes(0,{0},@idSucursal); ", idProducto));

            return query;
        }

        /// <summary>
        /// Entregas pendientes
        /// </summary>
        /// <returns></returns>
        public StringBuilder entregasPendientesFrentes(long idProducto = 0)
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("call accionesEntregasPendientes(1,{0},@idSucursal); ", idProducto));

            return query;
        }
        /// <summary>
        /// Existencia de productos de venta
        /// </summary>
        /// <returns></returns>
        public StringBuilder existenciaProductoVenta()
        {
            StringBuilder query = new StringBuilder();
            // Reads one product's stock in one branch and returns no row when the product has no
            // row for that branch.
            query.Append("select idProducto,existencia ");
            query.Append(string.Format("from {0} ", Tablas.PRODUCTO_SUCURSAL));
            query.Append("where idProducto=@idProducto ");
            query.Append("and idSucursal=@idSucursal ");
            return query;
        }
    }
}
