/*
 * Builds SQL text for employee loans and their per-period movements. Each method returns a new
 * StringBuilder with @-named parameters left for the caller to bind. The listing query combines
 * optional branch, payroll-date, employee and status filters. Status codes are written in as the
 * integer values of EstatusPrestamo. The update statement changes shape with the target status: it
 * resets the remaining balance for approved loans and sets it for current ones. Nothing is stored
 * between calls.
 */
namespace Common.Querys {
    using Common.Entities;
    using Common.Objetos;
    using Common.ValueObjects;
    using System.Text;
    
    
    public class ConsultaPrestamo {
        
        public StringBuilder listadoPrestamos(long idPrestamo, long idEmpleado, long idSucursal, bool esProcesarNomina = false, bool mostrarTerminados = false) {
            StringBuilder sb = new StringBuilder();
            sb.Append("select");
            sb.Append("	A.idPrestamo, A.idEmpleado, trim(concat(C.nombre, ' ',C.apellidoPaterno, ' ',C.apellidoMaterno)) as empleadoStr, A.fechaPrestamo, A.fechaInicio, A.fechaFin, A.monto, A.montoDescuento, A.montoRestante, ");
            sb.Append("A.tipoDescuento, A.periodoSemanas, A.periodoActual, A.idSucursal, A.autoriza, A.comentarios, A.estatus, A.usuarioCreacion, A.fechaCreacion, ");
            sb.Append("A.fechaModificacion, A.usuarioModificacion ");
            sb.Append(string.Format("from {0} A ", Tablas.PRESTAMO));
            sb.Append(string.Format("inner	join {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            sb.Append(string.Format("inner	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            sb.Append("where 1=1 ");
            if ((idSucursal > 0)) {
                sb.Append("and A.idSucursal=@idSucursal ");
            }
            if (esProcesarNomina) {
                // All three dates are cut to yyyy-mm-dd text, so times are ignored and the string
                // comparison orders them like dates. A loan that ends late on the payroll start
                // day still matches.
                sb.Append("and DATE_FORMAT(@fechaInicio,\'%Y-%m-%d\') between DATE_FORMAT(A.fechaInicio,\'%Y-%m-%d\') and DATE_FORMAT(A.fechaFin,\'%Y-%m-%d\') ");
            }
            // With an employee id, idPrestamo 0 lists all of that employee's loans. Any other
            // idPrestamo fetches that one loan without checking the employee. No status filter
            // applies in this branch, so loans of any status are returned.
            if ((idEmpleado > 0)) {
                if ((idPrestamo == 0)) {
                    sb.Append("and A.idEmpleado=@idEmpleado ");
                }
                else {
                    sb.Append("and A.idPrestamo=@idPrestamo ");
                }
            }
            else {
                // Without an employee, idPrestamo is ignored and only the four open statuses are
                // listed. mostrarTerminados adds TERMINADO to them.
                if (mostrarTerminados) {
                    sb.Append(string.Format("and A.estatus in ({0},{1},{2},{3},{4}) ", (int)EstatusPrestamo.EN_PROCESO, (int)EstatusPrestamo.PENDIENTE, (int)EstatusPrestamo.APROBADO, (int)EstatusPrestamo.VIGENTE, (int)EstatusPrestamo.TERMINADO));
                }
                else {
                    sb.Append(string.Format("and A.estatus in ({0},{1},{2},{3}) ", (int)EstatusPrestamo.EN_PROCESO, (int)EstatusPrestamo.PENDIENTE, (int)EstatusPrestamo.APROBADO, (int)EstatusPrestamo.VIGENTE));
                }
            }
            return sb;
        }
        
        public StringBuilder insertar() {
            StringBuilder sb = new StringBuilder("");
            // idPrestamo is in the column list, so the caller supplies the key rather than the
            // database.
            sb.Append(string.Format("insert into {0} (idPrestamo, idEmpleado, fechaPrestamo, fechaInicio, fechaFin, monto, montoDescuento, montoRestante, tipoDescuento, periodoSemanas, periodoActual, idSucursal, autoriza, comentarios, estatus, usuarioCreacion, fechaCreacion, fechaModificacion, usuarioModificacion)", Tablas.PRESTAMO));
            sb.Append(" values (@idPrestamo,@idEmpleado,@fechaPrestamo,@fechaInicio,@fechaFin,@monto,@montoDescuento,@montoRestante,@tipoDescuento,@periodoSemanas,@periodoActual,@idSucursal,@autoriza,@comentarios,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion)");
            return sb;
        }
        
        public StringBuilder insertarMovimientoPrestamo() {
            StringBuilder sb = new StringBuilder("");
            // idMovimientoPrestamo is likewise supplied by the caller.
            sb.Append(string.Format("insert into {0} (idMovimientoPrestamo,idPrestamo,montoInicial,montoCobrar,montoFinal,periodoInicial,periodoFinal,fechaInicial,fechaFinal,descripcion,estatus,usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion)", Tablas.PRESTAMO_MOVIMIENTOS));
            sb.Append(" values (@idMovimientoPrestamo,@idPrestamo,@montoInicial,@montoCobrar,@montoFinal,@periodoInicial,@periodoFinal,@fechaInicial,@fechaFinal,@descripcion,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion)");
            return sb;
        }
        
        public StringBuilder update(EstatusPrestamo estatusPrestamo, bool soloActualizarEstatus) {
            StringBuilder sb = new StringBuilder("");
            sb.Append(string.Format("update {0} ", Tablas.PRESTAMO));
            sb.Append("set estatus = @estatus, ");
            if ((soloActualizarEstatus == false)) {
                sb.Append("fechaInicio = @fechaInicio, ");
                sb.Append("fechaFin = @fechaFin, ");
                sb.Append("monto = @monto, ");
                sb.Append("montoDescuento = @montoDescuento, ");
                sb.Append("tipoDescuento = @tipoDescuento, ");
                sb.Append("periodoSemanas = @periodoSemanas, ");
                sb.Append("autoriza = @autoriza, ");
                sb.Append("comentarios = @comentarios, ");
            }
            if ((estatusPrestamo == EstatusPrestamo.APROBADO)) {
                sb.Append("montoRestante = monto, ");
            }
            if ((estatusPrestamo == EstatusPrestamo.VIGENTE)) {
                sb.Append("montoRestante = @montoRestante, ");
            }
            // Each optional fragment ends in a comma, so these audit columns must stay last to
            // close the set list before where.
            sb.Append("fechaModificacion = @fechaModificacion, ");
            sb.Append("usuarioModificacion = @usuarioModificacion ");
            sb.Append("where idPrestamo = @idPrestamo ");
            return sb;
        }
    }
}
