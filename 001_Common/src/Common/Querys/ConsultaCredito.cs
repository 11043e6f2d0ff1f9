/*
 * Builds the SQL text for customer credit balances and their charge and payment movements. Each
 * method hands back a new StringBuilder whose @-named parameters the caller binds and runs. Three
 * methods read balances and movements, and three write them. No state is kept between calls, so
 * the methods can be used in any order. A movement gets its idSucursalPago and fechaProceso only
 * once it is processed, either when it is inserted or later in bulk. The read queries still return
 * rows where those columns are null.
 */
namespace Common.Querys {
    using Common.Entities;
    using Common.Objetos;
    using System;
    using System.Text;
    
    
    public class ConsultaCredito {
        
        public StringBuilder movimientoCredito(bool porIdMovimiento, System.DateTime fechaInicio) {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idMovimientoCredito,A.idCredito,A.tipo,A.origen,A.fechaOrigen,A.idSucursal,A.folio, ");
            sb.Append("A.comentarios,A.montoInicial,A.monto,A.montoFinal,A.fechaCreacion,A.usuarioCreacion, ");
            sb.Append("A.procesado,A.procesado as seleccionado,A.idRemision,A.referencia, ");
            sb.Append("B.descripcion as sucursalStr, ");
            sb.Append("C.descripcion as sucursalProcesoStr, ");
            sb.Append("ifnull(A.idSucursalPago,-1) as idSucursalPago, ");
            sb.Append("A.fechaProceso ");
            sb.Append(string.Format("from {0} A ", Tablas.MOVIMIENTOS_CREDITO));
            // The inner join drops any movement whose idSucursal has no matching branch row.
            sb.Append(string.Format("inner join {0} B on (A.idSucursal=B.idSucursal) ", Tablas.SUCURSAL));
            // This is a left join because idSucursalPago stays null until processing. Those rows
            // still come back, with sucursalProcesoStr null and idSucursalPago reported as -1 by
            // the ifnull above.
            sb.Append(string.Format("left join {0} C on (A.idSucursalPago=C.idSucursal) ", Tablas.SUCURSAL));
            sb.Append("where 1=1 ");
            if (porIdMovimiento) {
                sb.Append("and idMovimientoCredito=@idMovimientoCredito ");
            }
            else {
                sb.Append("and idCredito=@idCredito ");
            }
            // The date filter is skipped when fechaInicio falls on the day of DateTime.MinValue,
            // as default(DateTime) does. Comparing short date strings ignores the time, so any
            // value on that day counts as unset. Otherwise rows run from @fechaInicio up to the
            // server's current time.
            if ((fechaInicio.ToShortDateString() 
                        != DateTime.MinValue.ToShortDateString())) {
                sb.Append("and A.fechaCreacion between @fechaInicio and now() ");
            }
            // Newest movement ids come first.
            sb.Append("order by idMovimientoCredito desc ");
            return sb;
        }
        
        public StringBuilder movimientoCreditoReporte() {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idMovimientoCredito,A.idCredito,case A.tipo when 0 then \'CARGO\' else \'ABONO\' end as tipo,case A.origen when 0 then \'OTRO\' else \'REMISION\' end as origen,DATE_FORMAT(A.fechaOrigen,\'%d/%m/%Y %H:%i:%s\') as fechaOrigen,A.idSucursal, ");
            sb.Append("case A.folio when 0 then \'\' else A.folio end as folio, ");
            sb.Append("A.comentarios,A.montoInicial,A.monto,A.montoFinal,DATE_FORMAT(A.fechaCreacion,\'%d/%m/%Y %H:%i:%s\') as fechaCreacion,A.usuarioCreacion, ");
            sb.Append("A.procesado,A.procesado as seleccionado,A.idRemision,A.referencia, ");
            sb.Append("B.descripcion as sucursalOrigen, ");
            sb.Append("C.descripcion as sucursalPago, ");
            sb.Append("ifnull(A.idSucursalPago,-1) as idSucursalPago, ");
            sb.Append("DATE_FORMAT(A.fechaProceso,\'%d/%m/%Y %H:%i:%s\') as fechaProceso ");
            sb.Append(string.Format("from {0} A ", Tablas.MOVIMIENTOS_CREDITO));
            sb.Append(string.Format("inner join {0} B on (A.idSucursal=B.idSucursal) ", Tablas.SUCURSAL));
            sb.Append(string.Format("left join {0} C on (A.idSucursalPago=C.idSucursal) ", Tablas.SUCURSAL));
            sb.Append("where 1=1 ");
            sb.Append("and idCredito=@idCredito ");
            sb.Append("and A.fechaCreacion between @fechaInicio and now() ");
            sb.Append("order by idMovimientoCredito desc ");
            return sb;
        }
    
        public StringBuilder creditoCliente() {
            StringBuilder sb = new StringBuilder();
            sb.Append("select idCredito,creditoActual,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion ");
            sb.Append(string.Format("from {0} ", Tablas.CREDITO));
            sb.Append("where idCliente=@idCliente ");
            return sb;
        }
        
        public StringBuilder guardarCredito(bool actualizar) {
            StringBuilder sb = new StringBuilder();
            if (actualizar) {
                sb.Append(string.Format("update {0} set creditoActual=@creditoActual,fechaModificacion=@fechaModificacion,usuarioModificacion=@usuarioModificacion ", Tablas.CREDITO));
                sb.Append("where idCredito=@idCredito ");
            }
            else {
                sb.Append(string.Format("insert into {0} (idCliente,creditoActual,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion) ", Tablas.CREDITO));
                sb.Append("values (@idCliente,@creditoActual,@fechaCreacion,@usuarioCreacion,@fechaModificacion,@usuarioModificacion) ");
            }
            return sb;
        }
        
        public StringBuilder guardarMovimientoCredito() {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("insert into {0} (idCredito,tipo,origen,fechaOrigen,idSucursal,folio,comentarios,montoInicial,monto,montoFinal, ", Tablas.MOVIMIENTOS_CREDITO));
            sb.Append("fechaCreacion,usuarioCreacion,procesado,idRemision,referencia,idFormaPago,idSucursalPago,fechaProceso) ");
            sb.Append("values (@idCredito,@tipo,@origen,@fechaOrigen,@idSucursal,@folio,@comentarios,@montoInicial,@monto,@montoFinal, ");
            // The case expressions yield null when @procesado is false. An unprocessed movement is
            // therefore stored with no payment branch and no process time, even if @idSucursalPago
            // is bound. When @procesado is true, fechaProceso takes the database server's clock,
            // not a caller value.
            sb.Append("@fechaCreacion,@usuarioCreacion,@procesado,@idRemision,@referencia,@idFormaPago,(case when @procesado then @idSucursalPago end),(case when @procesado then now() end)) ");
            return sb;
        }
        
        public StringBuilder procesarMovimientosCredito() {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set procesado=1,idSucursalPago=@idSucursalPago,fechaProceso=now() ", Tablas.MOVIMIENTOS_CREDITO));
            // @creditosProcesar appears without parentheses, so the caller's data-access layer
            // must expand it from a collection of movement ids. Every matched row is stamped with
            // the same branch and the same server time.
            sb.Append("where idMovimientoCredito in @creditosProcesar ");
            return sb;
        }
    }
}
