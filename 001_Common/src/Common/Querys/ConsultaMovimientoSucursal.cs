/*
 * Builds MySQL text for branch synchronization and cross-branch reports, and returns a new
 * StringBuilder on each call. guardar writes movement records and listaMigrar reads them back in
 * two modes. actualizarRemisionesSucursal, actualizarRemisionesPagosFrentes and
 * remisionesNoExistentes reconcile remision data against VALIDACION_REMISION_SUCURSAL for one
 * branch. Those three format the idSucursal argument directly into the SQL; the other methods use
 * @ parameters. enviosSucursal produces rows shaped like the validation rows that
 * validacionEnviosproductos checks later. The inventory pivots use left joins on literal branch
 * ids.
 */
using System;
using System.Text;
using Common.Objetos;

namespace Common.Querys
{
    public class ConsultaMovimientoSucursal
    {
        /// <summary>
        /// Every one of the twelve @ parameters must be bound. idMovimientoSucursal, which
        /// listaMigrar reads and sorts by, is not supplied here.
        /// </summary>
        public StringBuilder guardar()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append(String.Format("insert into {0} (idEntidad, descripcion, tipoMovimiento, modoMovimiento, codigoModelo, identificador, idSucursalOrigen, estatus, usuarioCreacion, fechaCreacion, fechaModificacion, usuarioModificacion) ", Tablas.MOVIMIENTO_SUCURSAL));
            sb_Query.Append("values (@idEntidad, @descripcion, @tipoMovimiento, @modoMovimiento, @codigoModelo, @identificador, @idSucursalOrigen, @estatus, @usuarioCreacion, @fechaCreacion, @fechaModificacion, @usuarioModificacion) ");
            return sb_Query;
        }

        public StringBuilder listaMigrar(Common.ValueObjects.ModoMovimiento modoMovimiento)
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select idMovimientoSucursal, idEntidad, descripcion, tipoMovimiento, modoMovimiento, codigoModelo, identificador, idSucursalOrigen, estatus, usuarioCreacion, fechaCreacion, fechaModificacion, usuarioModificacion ");
            sb_Query.Append(String.Format("from {0} ", Tablas.MOVIMIENTO_SUCURSAL));
            sb_Query.Append("where identificador>=@identificador ");
            sb_Query.Append("and modoMovimiento=@modoMovimiento ");
            if (modoMovimiento == ValueObjects.ModoMovimiento.MIGRAR)
            {
                sb_Query.Append("and estatus=0 ");
                sb_Query.Append("and idSucursalOrigen=@idSucursalOrigen ");
            }
            else
            {
                sb_Query.Append("and estatus=1 ");
                sb_Query.Append("and idSucursalOrigen not in (@idSucursalOrigen)");
                sb_Query.Append("and codigoModelo not in (17)");
            }
            sb_Query.Append("order by idMovimientoSucursal, idEntidad, tipoMovimiento ");
            return sb_Query;
        }

        /// <summary>
        /// A multi-table UPDATE that copies status, consecutive, status date and destination from
        /// the validation rows of branch idSucursal onto REMISION_SUCURSAL. Rows are paired on the
        /// same remision and origin branch. Validation rows with no counterpart change nothing, and
        /// remisionesNoExistentes reports them.
        /// </summary>
        public StringBuilder actualizarRemisionesSucursal(long idSucursal)
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append(string.Format("update {0} A, ", Tablas.REMISION_SUCURSAL));
            sb_Query.Append(string.Format("{0} B ", Tablas.VALIDACION_REMISION_SUCURSAL));
            sb_Query.Append("set A.estatus=B.estatus, ");
            sb_Query.Append("A.consecutivo=B.consecutivo, ");
            sb_Query.Append("A.fechaEstatus=B.fechaEstatus, ");
            sb_Query.Append("A.sucursalDestino=B.sucursalDestino ");
            sb_Query.Append("where A.idRemision=B.idRemision ");
            sb_Query.Append("and A.sucursalOrigen=B.idSucursal ");
            sb_Query.Append(string.Format("and B.idSucursal={0}; ", idSucursal));
            return sb_Query;
        }

        /// <summary>
        /// Copies the sales status and payment fields from the validation rows onto REMISION. Rows
        /// are paired on remision and consecutive, not on branch. A row changes only when its
        /// status differs and the new status is not 0 or 4. Example: A.estatus 1 with
        /// B.estatusVentas 2 is updated, while B.estatusVentas 4 leaves the row as it is.
        /// </summary>
        public StringBuilder actualizarRemisionesPagosFrentes(long idSucursal)
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append(string.Format("update {0} A, ", Tablas.REMISION));
            sb_Query.Append(string.Format("{0} B ", Tablas.VALIDACION_REMISION_SUCURSAL));
            sb_Query.Append("set A.estatus=B.estatusVentas, ");
            sb_Query.Append("A.pagado=B.pagado, ");
            sb_Query.Append("A.fechaPago=B.fechaPago, ");
            sb_Query.Append("A.usuarioPago=B.usuarioPago, ");
            sb_Query.Append("A.sucursalPago=B.sucursalPago ");
            sb_Query.Append("where A.idRemision=B.idRemision ");
            sb_Query.Append("and A.consecutivo=B.consecutivo ");
            sb_Query.Append(string.Format("and B.idSucursal={0} ", idSucursal));
            sb_Query.Append("and A.estatus<>B.estatusVentas ");
            sb_Query.Append("and B.estatusVentas not in (0,4); ");
            return sb_Query;
        }

        /// <summary>
        /// The right join keeps every validation row of the branch. The IS NULL test then keeps
        /// only those with no REMISION_SUCURSAL row for the same remision and origin, which are the
        /// rows the UPDATE above cannot reach.
        /// </summary>
        public StringBuilder remisionesNoExistentes(long idSucursal)
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select B.idRemision, B.idSucursal, B.estatus, B.consecutivo, B.fechaEstatus, B.sucursalDestino ");
            sb_Query.Append(string.Format("from {0} A ", Tablas.REMISION_SUCURSAL));
            sb_Query.Append(string.Format("right join {0} B on (A.idRemision=B.idRemision and A.sucursalOrigen=B.idSucursal) ", Tablas.VALIDACION_REMISION_SUCURSAL));
            sb_Query.Append(string.Format("where B.idSucursal={0} ", idSucursal));
            sb_Query.Append("and A.idRemision is null; ");
            return sb_Query;
        }

        /// <summary>
        /// Pivots the active products (estatus 1) into one row each, with one column per fixed
        /// branch id. mostrarPrecioSucursal chooses whether the columns hold precio or existencia,
        /// rounded to 2 places. A product with no row at a branch shows 'No Existe' in that column.
        /// The price variant also adds an empty diferencia column.
        /// </summary>
        public StringBuilder inventarioSucursal(bool mostrarPrecioSucursal)
        {
            StringBuilder sb_Query = new StringBuilder();
            // idProducto is cast to text.
            sb_Query.Append("select	cast(A.idProducto as char) as idProducto, ");
            sb_Query.Append("A.codigoInterno, ");
            sb_Query.Append("A.descripcion, ");
            if (mostrarPrecioSucursal)
            {
                sb_Query.Append("ifnull(round(B.precio,2),'No Existe') as miguelAleman, ");
                sb_Query.Append("ifnull(round(C.precio,2),'No Existe') as huinala, ");
                sb_Query.Append("ifnull(round(D.precio,2),'No Existe') as triunfo, ");
                sb_Query.Append("ifnull(round(E.precio,2),'No Existe') as cedis, ");
                sb_Query.Append("ifnull(round(F.precio,2),'No Existe') as berel, ");
                sb_Query.Append("ifnull(round(F.precio,2),'No Existe') as acapulco, ");
                sb_Query.Append("ifnull(round(G.precio,2),'No Existe') as vitrales, ");
                sb_Query.Append("ifnull(round(H.precio,2),'No Existe') as concordia, ");
                sb_Query.Append("ifnull(round(I.precio,2),'No Existe') as cumbres, ");
                sb_Query.Append("ifnull(round(J.precio,2),'No Existe') as juarez, ");
                sb_Query.Append("ifnull(round(K.precio,2),'No Existe') as sMaria, ");
                sb_Query.Append("ifnull(round(L.precio,2),'No Existe') as vVerde, ");
                sb_Query.Append("'' as diferencia ");
            }
            else
            {
                sb_Query.Append("ifnull(round(B.existencia,2),'No Existe') as miguelAleman, ");
                sb_Query.Append("ifnull(round(C.existencia,2),'No Existe') as huinala, ");
                sb_Query.Append("ifnull(round(D.existencia,2),'No Existe') as triunfo, ");
                sb_Query.Append("ifnull(round(E.existencia,2),'No Existe') as cedis, ");
                sb_Query.Append("ifnull(round(F.existencia,2),'No Existe') as berel, ");
                sb_Query.Append("ifnull(round(F.existencia,2),'No Existe') as acapulco, ");
                sb_Query.Append("ifnull(round(G.existencia,2),'No Existe') as vitrales, ");
                sb_Query.Append("ifnull(round(H.existencia,2),'No Existe') as concordia, ");
                sb_Query.Append("ifnull(round(I.existencia,2),'No Existe') as cumbres, ");
                sb_Query.Append("ifnull(round(J.existencia,2),'No Existe') as juarez, ");
                sb_Query.Append("ifnull(round(K.existencia,2),'No Existe') as sMaria, ");
                sb_Query.Append("ifnull(round(L.existencia,2),'No Existe') as vVerde ");
            }
            sb_Query.Append(string.Format("from {0} A ", Tablas.PRODUCTO));
            // The branch id sits in the ON clause rather than in WHERE. That keeps products
            // missing at a branch in the result with a NULL join, which becomes 'No Existe'.
            sb_Query.Append(string.Format("left	join {0} B on (A.idProducto=B.idProducto and B.idSucursal=100010) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} C on (A.idProducto=C.idProducto and C.idSucursal=100020) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} D on (A.idProducto=D.idProducto and D.idSucursal=100030) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} E on (A.idProducto=E.idProducto and E.idSucursal=100040) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} F on (A.idProducto=F.idProducto and F.idSucursal=100050) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} G on (A.idProducto=G.idProducto and G.idSucursal=100060) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} H on (A.idProducto=H.idProducto and H.idSucursal=100070) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} I on (A.idProducto=I.idProducto and I.idSucursal=100080) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} J on (A.idProducto=J.idProducto and J.idSucursal=100090) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} K on (A.idProducto=K.idProducto and K.idSucursal=101010) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} L on (A.idProducto=L.idProducto and L.idSucursal=101020) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append("where 1=1 ");
            sb_Query.Append("and A.estatus=1 ");
            sb_Query.Append("order by A.descripcion ");
            return sb_Query;
        }

        public StringBuilder actualizarExistencia()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select	distinct concat('update productosucursal set existencia=',A.existencia,',precio=',B.precioVenta,' where idProducto=',A.idProducto,' and idSucursal=',A.idSucursal) as actualizacion ");
            sb_Query.Append(string.Format("from {0} A ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("inner	join {0} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO));
            sb_Query.Append("where idSucursal=@idSucursal ");
            return sb_Query;
        }

        /// <summary>
        /// Compares prices across five fixed branches. A missing branch row counts as price 0.
        /// </summary>
        public StringBuilder inventarioSucursal()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select	A.idProducto, ");
            sb_Query.Append("A.codigoInterno, ");
            sb_Query.Append("A.descripcion, ");
            sb_Query.Append("ifnull(B.precio,0) as miguelAleman, ");
            sb_Query.Append("ifnull(C.precio,0) as huinala, ");
            sb_Query.Append("ifnull(D.precio,0) as triunfo, ");
            sb_Query.Append("ifnull(E.precio,0) as cedis, ");
            sb_Query.Append("ifnull(F.precio,0) as berel, ");
            sb_Query.Append("(case  ");
            // diferencia is 'Si' when any branch differs from branch B. Example: B 10, C 10, D
            // missing (0) gives 'Si', because 10 <> 0.
            sb_Query.Append("    when (ifnull(B.precio,0)<>ifnull(C.precio,0) or ifnull(B.precio,0)<>ifnull(D.precio,0) or ifnull(B.precio,0)<>ifnull(E.precio,0) or ifnull(B.precio,0)<>ifnull(F.precio,0)) then 'Si' ");
            sb_Query.Append("    else 'No' ");
            sb_Query.Append("    end ");
            sb_Query.Append(") as diferencia ");
            sb_Query.Append(string.Format("from {0} A ", Tablas.PRODUCTO));
            sb_Query.Append(string.Format("left	join {0} B on (A.idProducto=B.idProducto and B.idSucursal=100010) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} C on (A.idProducto=C.idProducto and C.idSucursal=100020) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} D on (A.idProducto=D.idProducto and D.idSucursal=100030) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} E on (A.idProducto=E.idProducto and E.idSucursal=100040) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append(string.Format("left	join {0} F on (A.idProducto=F.idProducto and F.idSucursal=100050) ", Tablas.PRODUCTO_SUCURSAL));
            sb_Query.Append("where 1=1 ");
            sb_Query.Append("and A.estatus=1 ");
            sb_Query.Append("order by A.descripcion ");
            return sb_Query;
        }

        /// <summary>
        /// Returns today's first-trip shipments from all origin branches that are at least 2
        /// minutes old. They are marked with elementoValidacion 0 to match the validation rows read
        /// later. Example: created at 10:00, the row is excluded at 10:01 and included at 10:02. A
        /// shipment created before midnight drops out once the day changes.
        /// </summary>
        public StringBuilder enviosSucursal()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select 	distinct 0 as elementoValidacion, idEnvio as idElemento, fechaCreacion, idSucursalOrigen as idSucursal, TIMESTAMPDIFF(MINUTE, fechaCreacion, now()) AS minutos_transcurridos ");
            sb_Query.Append(string.Format("from {0}  ", Tablas.ENVIO));
            sb_Query.Append("where DATE_FORMAT(fechaCreacion,'%Y-%m-%d')=DATE_FORMAT(now(),'%Y-%m-%d') ");
            sb_Query.Append("and numeroViaje=1 ");
            sb_Query.Append("and TIMESTAMPDIFF(MINUTE, fechaCreacion, now()) >= 2 ");
            return sb_Query;
        }

        public StringBuilder validacionEnviosproductos()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append("select A.elementoValidacion, A.idElemento, A.idSucursal, A.fechaCreacion, ");
            sb_Query.Append("ifnull(B.idEnvio,0) as idEnvioValidacion, ifnull(C.idEnvio,0) as idEnvioProductosValidacion ");
            sb_Query.Append(string.Format("from {0} A  ", Tablas.VALIDACION_ENVIO_SUCURSAL));
            sb_Query.Append(string.Format("left join envio B on (A.idElemento=B.idEnvio and A.elementoValidacion=0)  ", Tablas.ENVIO));
            sb_Query.Append(string.Format("left join (select idEnvio, count(0) as cuantos from {0} group by idEnvio) C on (A.idElemento=C.idEnvio)  ", Tablas.PRODUCTO_ENVIO));
            sb_Query.Append("where	A.idSucursal=@idSucursal and (B.idEnvio is null or C.idEnvio is null) ");
            return sb_Query;
        }

        public StringBuilder validarOT()
        {
            StringBuilder sb_Query = new StringBuilder();
            sb_Query.Append(string.Format("select idOrden,consecutivo,tipoOrden,idProveedor,idSucursal from {0} ", Tablas.ORDEN));
            sb_Query.Append("where tipoOrden in (1,2, 4) ");
            sb_Query.Append("and fechaCreacion>=ADDDATE(now(), INTERVAL -2 DAY) ");
            sb_Query.Append("and idSucursal = @idSucursal ");
            return sb_Query;
        }
    }
}
