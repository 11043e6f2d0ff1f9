/*
 * Builds MySQL command text for transfers: header and line lookups for general and uniform
 * transfers, status changes in the delivery flow table, and queries over its trip rows. Each
 * method returns a new StringBuilder that the caller binds @ parameters to and executes. Table
 * names come from Tablas, and nothing is kept between calls. The flow update writes the cached
 * login user and the machine name into the text as quoted literals through escaparTexto, while all
 * other values travel as parameters. replicarFlujo copies trip 1 into a new trip number, and the
 * two counting queries report how many trips a transfer has.
 */
using Common.Cache;
using Common.Objetos;
using Common.ValueObjects;
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaTraspaso
    {
        public StringBuilder buscarTraspaso(long idTraspaso = 0,int numeroOrden = 0)
        {
            StringBuilder querySB = new StringBuilder();
            querySB.Append("select idTraspaso,consecutivo,numeroOrden,idSucursalOrigen,idSucursalDestino, estatus, ");
            querySB.Append("descuento,monto,iva,total,impreso,numeroImpresion,motivoCancelacion, usuarioCreacion, ");
            // fechaEntrega is always returned as the fixed minimum date, because the IFNULL
            // argument is a literal NULL rather than a column.
            querySB.Append("fechaCreacion,usuarioCancelacion,fechaCancelacion,usuarioModificacion,fechaModificacion, chofer, idCamion, ifnull(null, '0001-01-01 00:00:00') as fechaEntrega,atendio,tipo ");
            querySB.Append(String.Format("from {0} ", Tablas.TRASPASO));
            querySB.Append("where idSucursalOrigen=@idSucursalOrigen ");
            if (idTraspaso > 0)
            {
                querySB.Append("and idTraspaso=@idTraspaso ");
            }
            else
            {
                if (numeroOrden > 0)
                {
                    querySB.Append("and numeroOrden=@numeroOrden ");
                    querySB.Append("and tipo=@tipo ");
                }
                else
                {
                    querySB.Append("and consecutivo=@consecutivo ");
                    querySB.Append("and tipo=@tipo ");
                }
            }
            return querySB;
        }
        /// <summary>
        /// Same lookup for uniform transfers. A positive id is matched against idTraspasoUniforme,
        /// and otherwise the consecutive number is used. There is no type filter here.
        /// </summary>
        public StringBuilder buscarTraspasoUniforme(long idTraspaso = 0)
        {
            StringBuilder querySB = new StringBuilder();
            querySB.Append("select idTraspasoUniforme,consecutivo,numeroOrden,idSucursalOrigen,idSucursalDestino, estatus, ");
            querySB.Append("descuento,monto,iva,total,impreso,numeroImpresion,motivoCancelacion, usuarioCreacion, ");
            querySB.Append("fechaCreacion,usuarioCancelacion,fechaCancelacion,usuarioModificacion,fechaModificacion, chofer, idCamion, ifnull(null, '0001-01-01 00:00:00') as fechaEntrega,atendio ");
            querySB.Append(String.Format("from {0} ", Tablas.TRASPASO_UNIFORME));
            querySB.Append("where idSucursalOrigen=@idSucursalOrigen ");
            if (idTraspaso > 0)
            {
                querySB.Append("and idTraspasoUniforme=@idTraspasoUniforme ");
            }
            else
            {
                querySB.Append("and consecutivo=@consecutivo ");
            }
            return querySB;
        }

        /// <summary>
        /// With vieneDeTablero, the price is read from the current catalog and importe and total
        /// are both recomputed as quantity times that price, rounded to 2 decimals. For example, 3
        /// × 12.50 gives 37.50 in both columns. Without it, the price, importe and total stored on
        /// the transfer line are returned.
        /// </summary>
        public StringBuilder buscarProductosTraspaso(bool vieneDeTablero = false)
        {
            StringBuilder querySB = new StringBuilder();
            querySB.Append("select A.idProductoTraspaso, A.idTraspaso, A.idProducto, ");
            querySB.Append("A.cantidad, A.iva, A.subtotal, ");
            querySB.Append("A.descuento, B.descripcion, B.codigoInterno, B.productoReferencia, B.cantidadVenta,B.peso, ");
            if (vieneDeTablero)
            {
                querySB.Append("B.precioVenta as precio, round(A.cantidad*B.precioVenta,2) as importe,round(A.cantidad*B.precioVenta,2) as total ");
            }
            else
            {
                querySB.Append("A.precio, A.importe,A.total ");
            }

            querySB.Append(String.Format("from {0} A ",Tablas.PRODUCTO_TRASPASO));
            querySB.Append(String.Format("inner join {0} B ",Tablas.PRODUCTO));
            querySB.Append("where A.idTraspaso=@idTraspaso ");
            querySB.Append("and A.idProducto =B.idProducto ");
            return querySB;
        }
        /// <summary>
        /// Uniform lines are shaped like product lines: the catalog's idProducto becomes
        /// productoReferencia, cantidadVenta is fixed at 1 and peso at 0. The stored line amounts
        /// are always returned.
        /// </summary>
        public StringBuilder buscarProductosTraspasoUniforme(bool vieneDeTablero = false)
        {
            StringBuilder querySB = new StringBuilder();
            querySB.Append("select A.idUniformeTraspaso, A.idTraspasoUniforme, A.idUniforme, ");
            querySB.Append("A.cantidad, A.iva, A.subtotal, A.descuento,B.descripcion, B.codigo, B.idProducto as productoReferencia, ");
            querySB.Append("1 as cantidadVenta,0 as peso, A.precio, A.importe,A.total ");
            querySB.Append(String.Format("from {0} A ", Tablas.UNIFORME_TRASPASO));
            querySB.Append(String.Format("inner join {0} B ",Tablas.UNIFORME));
            querySB.Append("where A.idTraspasoUniforme=@idTraspasoUniforme ");
            querySB.Append("and A.idUniforme =B.idUniforme ");
            return querySB;
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value can sit inside a single-quoted SQL
        /// literal. For example, O'Neil becomes O''Neil. A null input stays null, and String.Format
        /// renders it as an empty string, giving ''.
        /// </summary>
        private static string escaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("\\", "\\\\").Replace("'", "''");
        }

        public StringBuilder updateFlujoTraspaso(FlujoPedido flujoTraspaso)
        {
            StringBuilder querySB = new StringBuilder();
            switch (flujoTraspaso)
            {
                case FlujoPedido.GUARDADO:
                    // NO PROCEDE
                    break;
                case FlujoPedido.IMPRESO:
                    querySB.Append(String.Format("update {0} set estatus={1},fechaImpreso=@fechaImpreso,usuarioImpresion='{2}',maquinaImpresion='{3}',impresora=@impresora where idTraspaso=@idTraspaso and numeroViaje=@numeroViaje ", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso, escaparTexto(UsuarioLoginCache.username), escaparTexto(Environment.MachineName)));
                    break;
                case FlujoPedido.PROCESO:
                    querySB.Append(String.Format("update {0} set estatus={1},fechaProceso=@fechaProceso,usuarioProceso='{2}',areaAsignada=@areaAsignada where idTraspaso=@idTraspaso and numeroViaje=@numeroViaje", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso, escaparTexto(UsuarioLoginCache.username)));
                    break;
                case FlujoPedido.CARGANDO:
                    querySB.Append(String.Format("update {0} set estatus={1},fechaCargando=@fechaCargando,usuarioCargando='{2}' where idTraspaso=@idTraspaso and numeroViaje=@numeroViaje", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso, escaparTexto(UsuarioLoginCache.username)));
                    break;
                case FlujoPedido.EN_RUTA:
                    querySB.Append(String.Format("update {0} set estatus={1},fechaRuta=@fechaRuta,usuarioRuta='{2}',chofer=@chofer,checador=@checador,observacionSalida=@observacionSalida,idCamion=@idCamion,costoViaje=@costoViaje where idTraspaso=@idTraspaso and numeroViaje=@numeroViaje", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso, escaparTexto(UsuarioLoginCache.username)));
                    break;
                case FlujoPedido.ENTREGADO:
                    querySB.Append(String.Format("update {0} set estatus={1},fechaEntregado=@fechaEntregado,usuarioEntregado='{2}',observacionEntrega=@observacionEntrega where idTraspaso=@idTraspaso and numeroViaje=@numeroViaje", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso, escaparTexto(UsuarioLoginCache.username)));
                    break;
                case FlujoPedido.CANCELADO:
                    querySB.Append(String.Format("update {0} set estatus={1},fechaCancelado=@fechaCancelado,usuarioCancelado='{2}',motivoCancelacion=@motivoCancelacion where idTraspaso=@idTraspaso", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso, escaparTexto(UsuarioLoginCache.username)));
                    break;
                case FlujoPedido.BLOQUEADO:
                    querySB.Append(String.Format("update {0} set estatus={1} where idTraspaso=@idTraspaso", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso));
                    break;
                case FlujoPedido.CLIENTE:
                    querySB.Append(String.Format("update {0} set estatus={1},fechaClienteLleva=@fechaClienteLleva,usuarioClienteLleva='{2}' where idTraspaso=@idTraspaso", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso, escaparTexto(UsuarioLoginCache.username)));
                    break;
                case FlujoPedido.NO_ENTREGADO:
                    // Unlike the other stages, the user here comes from @usuarioNoEntregado, not
                    // from the login cache.
                    querySB.Append(String.Format("update {0} set estatus={1},fechaNoEntregado=@fechaNoEntregado,usuarioNoEntregado=@usuarioNoEntregado,observacionNoEntregado=@observacionNoEntregado where idTraspaso=@idTraspaso and numeroViaje=@numeroViaje", Tablas.FLUJO_TRASPASO, (int)flujoTraspaso));
                    break;
                default:
                    break;
            }

            return querySB;
        }

        /// <summary>
        /// Inserts a new trip row for the transfer by copying its trip 1 row through INSERT …
        /// SELECT. The new row gets status IMPRESO, the current time as fechaProceso, and the given
        /// trip number written into the text. Loading, route, delivery and not-delivered users and
        /// notes are set to empty strings. Driver, checker and truck are set to -1, cost and
        /// completion to 0, and esFaltante is taken from its parameter. Dates and print data are
        /// carried over. For example, numeroViaje 3 yields a trip 3 row. The 32 columns and 32
        /// select values must stay in the same order.
        /// </summary>
        public StringBuilder replicarFlujo(int numeroViaje)
        {
            StringBuilder querySB = new StringBuilder();

            querySB.Append(String.Format("insert into {0} (idTraspaso, estatus, fechaGuardado, fechaImpreso, maquinaImpresion, impresora, usuarioImpresion, fechaProceso, usuarioProceso, fechaCargando, usuarioCargando, fechaRuta, usuarioRuta, observacionSalida, chofer, checador, idCamion, fechaEntregado, usuarioEntregado, observacionEntrega, fechaCancelado, usuarioCancelado, motivoCancelacion, numeroViaje, fechaClienteLleva, usuarioClienteLleva, fechaNoEntregado, usuarioNoEntregado, observacionNoEntregado, costoViaje, viajeCompleto, esFaltante)",Tablas.FLUJO_TRASPASO));
            querySB.Append(String.Format("select idTraspaso, {0} , fechaGuardado, fechaImpreso, maquinaImpresion, impresora, usuarioImpresion, now(), usuarioProceso, fechaCargando, '', ",(int)FlujoPedido.IMPRESO));
            querySB.Append("fechaRuta, '', '', -1, -1, -1, fechaEntregado, '', '', fechaCancelado, usuarioCancelado, ");
            querySB.Append(String.Format("motivoCancelacion, {0},fechaClienteLleva,usuarioClienteLleva,fechaNoEntregado,'','',0,0,@esFaltante ",numeroViaje));
            querySB.Append(String.Format("from {0} ",Tablas.FLUJO_TRASPASO));
            querySB.Append("where idTraspaso=@idTraspaso ");
            querySB.Append("and numeroViaje=1 ");

            return querySB;
        }

        /// <summary>
        /// The table name is inserted as text, so it must be a trusted table identifier. MAX over
        /// zero rows is NULL, so a transfer with no flow rows reports 1 trip. A transfer with trips
        /// 1, 2 and 4 reports 4.
        /// </summary>
        public StringBuilder buscarNumeroFlujosTraspaso(string tabla)
        {
            StringBuilder querySB = new StringBuilder();

            querySB.Append("select ifnull(max(numeroViaje),1) as numeroDeViajes ");
            querySB.Append(String.Format("from {0} A ",tabla));
            querySB.Append("where idTraspaso=@idTraspaso ");

            return querySB;
        }

        /// <summary>
        /// Returns one row with the highest trip number and the count of the transfer's rows at
        /// status 5. The left join with IFNULL turns "no status-5 rows" into 0. For example, trips
        /// 1 to 3 with two at status 5 give numeroDeViajes 3 and cuantosEntregados 2. Because the
        /// outer query groups by transfer, a transfer with no flow rows returns no row at all.
        /// </summary>
        public StringBuilder buscarNumeroFlujosTraspasoNew(string tabla)
        {
            StringBuilder querySB = new StringBuilder();

            querySB.Append("select \tidTraspaso,cuantosEntregados,numeroDeViajes ");
            querySB.Append("from \t( ");
            querySB.Append("select\tmax(numeroViaje) as numeroDeViajes, ");
            querySB.Append("A.idTraspaso, ifnull(B.cuantosEntregados,0) as cuantosEntregados ");
            querySB.Append(string.Format("from \t{0} A ", tabla));
            querySB.Append("left\tjoin (select\tifnull(idTraspaso,@idTraspaso) as idTraspaso, ");
            querySB.Append("count(0) as cuantosEntregados ");
            querySB.Append(string.Format("from \t{0} ", tabla));            
            querySB.Append("where \tidTraspaso=@idTraspaso ");
            querySB.Append("and \testatus in (5) ");
            querySB.Append("group\tby idTraspaso) B on (A.idTraspaso=B.idTraspaso) ");
            querySB.Append("where \tA.idTraspaso=@idTraspaso ");
            querySB.Append("group \tby A.idTraspaso) A; ");

            return querySB;
        }
    }
}
