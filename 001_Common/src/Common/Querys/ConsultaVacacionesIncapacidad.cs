/*
 * Builds SQL text for employee vacation and sick-leave records. Each method returns a new
 * StringBuilder whose @-named parameters the caller binds. The listing query joins the employee,
 * the person for a trimmed full name, and the payroll concept for its description. It then stacks
 * optional date, payroll-period, branch, employee and status filters. The update statement varies
 * with the target status, so a reincorporation records only the return date.
 */
namespace Common.Querys {
    using Common.Entities;
    using Common.Objetos;
    using Common.ValueObjects;
    using System.Text;
    
    
    public class ConsultaVacacionesIncapacidad {
        
        public StringBuilder listadoVacaciones(long idVacacionesIncapacidad, long idEmpleado, long idSucursal, bool esValidacion, Nomina nomina) {
            StringBuilder sb = new StringBuilder();
            sb.Append("select");
            sb.Append("	A.idVacacionesIncapacidad, A.idEmpleado, trim(concat(C.nombre, ' ',C.apellidoPaterno, ' ',C.apellidoMaterno)) as empleadoStr, A.fechaSolicitud, A.fechaPago, A.fechaInicio, A.fechaFin, A.monto, ");
            sb.Append("A.modo, A.idSucursal, A.autoriza, A.comentarios, A.estatus, A.usuarioCreacion, A.fechaCreacion, ");
            sb.Append("A.fechaModificacion, A.usuarioModificacion, A.codigoConcepto, D.descripcion as concepto,A.fechaReincorporacion, B.estatus as estatusEmpleado ");
            sb.Append(string.Format("from {0} A ", Tablas.VACACIONES_INCAPACIDADES));
            sb.Append(string.Format("inner	join {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            sb.Append(string.Format("inner	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            // The inner join drops any record whose codigoConcepto has no row in the concept
            // table.
            sb.Append(string.Format("inner	join {0} D on (A.codigoConcepto=D.codigoConcepto) ", Tablas.NOMINA_CONCEPTO));
            sb.Append("where 1=1 ");
            // esValidacion keeps records whose span covers @fechaInicio. The record's own dates
            // are cut to yyyy-mm-dd text, so their times are ignored.
            if (esValidacion) {
                sb.Append("and @fechaInicio between DATE_FORMAT(A.fechaInicio,\'%Y-%m-%d\') and DATE_FORMAT(A.fechaFin,\'%Y-%m-%d\') ");
            }
            // A null nomina skips this filter. Otherwise the payroll period is written straight
            // into the text as yyyy-MM-dd literals from nomina rather than as parameters. Both
            // ends are inclusive, and fechaPago is cut to the day.
            if ((nomina != null)) {
                sb.Append("and DATE_FORMAT(A.fechaPago,\'%Y-%m-%d\') between \'" 
                            + (nomina.fechaInicio.ToString("yyyy-MM-dd") + "\' and \'"));
                sb.Append((nomina.fechaFin.ToString("yyyy-MM-dd") + "\' "));
            }
            if ((idSucursal > 0)) {
                sb.Append("and A.idSucursal=@idSucursal ");
            }
            // With an employee id, idVacacionesIncapacidad 0 lists all of that employee's records.
            // Any other value fetches that one record, and no status filter applies.
            if ((idEmpleado > 0)) {
                if ((idVacacionesIncapacidad == 0)) {
                    sb.Append("and A.idEmpleado=@idEmpleado ");
                }
                else {
                    sb.Append("and A.idVacacionesIncapacidad=@idVacacionesIncapacidad ");
                }
            }
            else {
                // Without an employee, only these five statuses are listed, so REINCORPORADO and
                // any other status stay hidden.
                sb.Append(string.Format("and A.estatus in ({0},{1},{2},{3},{4}) ", (int)EstatusVacacionesIncapacidades.EN_PROCESO, (int)EstatusVacacionesIncapacidades.PENDIENTES, (int)EstatusVacacionesIncapacidades.APROBADO, (int)EstatusVacacionesIncapacidades.PAGADO, (int)EstatusVacacionesIncapacidades.INCAPACIDAD));
            }
            return sb;
        }
        
        public StringBuilder insertar() {
            // idVacacionesIncapacidad is in the column list, so the caller supplies the key.
            StringBuilder sb = new StringBuilder("");
            sb.Append(string.Format("insert into {0} (idVacacionesIncapacidad,idEmpleado,codigoConcepto,fechaSolicitud,fechaPago,fechaInicio,fechaFin,monto,modo,idSucursal,autoriza,comentarios,estatus,usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion)", Tablas.VACACIONES_INCAPACIDADES));
            sb.Append(" values (@idVacacionesIncapacidad,@idEmpleado,@codigoConcepto,@fechaSolicitud,@fechaPago,@fechaInicio,@fechaFin,@monto,@modo,@idSucursal,@autoriza,@comentarios,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion)");
            return sb;
        }
        
        /// <summary>
        /// soloActualizarEstatus true writes only the status and the modification audit fields.
        /// </summary>
        public StringBuilder update(EstatusVacacionesIncapacidades estatus, bool soloActualizarEstatus) {
            StringBuilder sb = new StringBuilder("");
            sb.Append(string.Format("update {0} ", Tablas.VACACIONES_INCAPACIDADES));
            sb.Append("set estatus = @estatus, ");
            if ((soloActualizarEstatus == false)) {
                // A full update to REINCORPORADO writes only fechaReincorporacion, leaving the
                // dates, amount and payment data as they were. Any other status rewrites those
                // editable fields instead.
                if ((estatus != EstatusVacacionesIncapacidades.REINCORPORADO)) {
                    sb.Append("fechaInicio = @fechaInicio, ");
                    sb.Append("fechaFin = @fechaFin, ");
                    sb.Append("monto = @monto, ");
                    sb.Append("fechaPago = @fechaPago, ");
                    sb.Append("modo = @modo, ");
                    sb.Append("autoriza = @autoriza, ");
                    sb.Append("comentarios = @comentarios, ");
                }
                else {
                    sb.Append("fechaReincorporacion = @fechaReincorporacion, ");
                }
            }
            // Each optional fragment ends in a comma, so these audit columns must stay last to
            // close the set list before where.
            sb.Append("fechaModificacion = @fechaModificacion, ");
            sb.Append("usuarioModificacion = @usuarioModificacion ");
            sb.Append("where idVacacionesIncapacidad = @idVacacionesIncapacidad ");
            return sb;
        }
    }
}
