/*
 * Builds MySQL text for extra days: listing them by a chosen date column and optional status,
 * checking whether an employee already has one on a given day, and updating one. The update's
 * extra column depends on the target status. All values reach the SQL as @ parameters bound by the
 * caller.
 */
using Common.Objetos;
using Common.ValueObjects;
using System.Text;

namespace Common.Querys
{
    public class ConsultaDiaExtra
    {

        /// <summary>
        /// Exactly one date column is filtered: fechaDiaExtra when porFechaDiaExtra is set,
        /// otherwise fechaNomina when porFechaNomina is set, otherwise fechaCreacion. The column is
        /// cut to its yyyy-mm-dd day before between, so both bounds cover whole days.
        /// </summary>
        public StringBuilder listadoDiasExtra(bool porEstatus,bool porFechaDiaExtra,bool porFechaNomina)
        {
            StringBuilder query = new StringBuilder("");
            query.Append("select	A.idDiaExtra,A.idEmpleado,trim(concat(C.nombre, ' ',C.apellidoPaterno, ' ',C.apellidoMaterno)) as empleadoStr, ");
            // Status codes 0, 1 and 2 map to names, and any other value is shown as NOMINA.
            query.Append("A.fechaDiaExtra,A.monto,A.idSucursal, A.comentarios,A.estatus,(case A.estatus when 0 then 'SOLICITUD' when 1 then 'ASISTIDO' when 2 then 'NO_ASISTIDO' else 'NOMINA' end ) as estatusStr, ");
            query.Append("A.usuarioCreacion,A.fechaCreacion, A.fechaModificacion,A.usuarioModificacion,A.fechaNomina, A.usuarioCorte ");
            query.Append(string.Format("from 	{0} A ",Tablas.DIA_EXTRA));
            query.Append(string.Format("inner	join {0} B on (A.idEmpleado=B.idEmpleado) ",Tablas.EMPLEADO));
            query.Append(string.Format("inner	join {0} C on (C.idPersona=B.idPersona) ",Tablas.PERSONA));
            query.Append("where 1=1 ");

            if (porFechaDiaExtra)
            {
                query.Append("and DATE_FORMAT(A.fechaDiaExtra,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            }
            else
            {
                if (porFechaNomina)
                {
                    query.Append("and DATE_FORMAT(A.fechaNomina,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                }
                else
                {
                    query.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                }
                
            }

            if (porEstatus)
            {
                query.Append("and A.estatus=@estatus ");
            }
            

            return query;    
        }

        public StringBuilder validaDiaExtraExistente()
        {
            StringBuilder query = new StringBuilder("");
            // Matches on the employee and the day only, so an existing entry for that day is found
            // whatever its time.
            query.Append(string.Format("select idDiaExtra from {0} where idEmpleado=@idEmpleado and DATE_FORMAT(fechaDiaExtra,'%Y-%m-%d') = @fechaDiaExtra ",Tablas.DIA_EXTRA));
            return query;
        }

        public StringBuilder entityUpdate(EstatusDiaExtra estatus)
        {
            StringBuilder query = new StringBuilder("");
            query.Append(string.Format("update {0} set monto=@monto, ",Tablas.DIA_EXTRA));
            query.Append("comentarios=@comentarios, ");
            query.Append("estatus=@estatus, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("usuarioModificacion=@usuarioModificacion ");
            // NO_ASISTIDO also stores fechaNomina and ASISTIDO stores usuarioCorte, while other
            // statuses add nothing. The leading comma continues the SET list after
            // usuarioModificacion.
            if (estatus == EstatusDiaExtra.NO_ASISTIDO)
            {
                query.Append(",fechaNomina=@fechaNomina ");
            }
            else if(estatus == EstatusDiaExtra.ASISTIDO)
            {
                query.Append(",usuarioCorte=@usuarioCorte ");
            }
            query.Append("where idDiaExtra=@idDiaExtra ");
            query.Append("and idEmpleado=@idEmpleado ");
            return query;
        }

        

    }
}
