/*
 * Builds SQL text for employee rows and their joined persona, sucursal, pais and puesto data,
 * returning each statement unexecuted in a new StringBuilder. Most values are @ placeholders for
 * the caller to bind. listaEmpleados and both listaEmpleadosPorPuesto overloads write numeric
 * arguments straight into the text, so those statements need fewer or no bindings.
 * obtenerCodigoEmpleado yields the next numeric codigo, which a caller can pass as @codigo to
 * guardarEmpleado. No method keeps state, so calls can be made in any order.
 */
using System.Text;

namespace Common.Querys
{
    public class ConsultaEmpleado
    {
        public StringBuilder listaEmpleados(long idSucursal, int columnaOrdenamiento = 0)
        {
            StringBuilder query = new StringBuilder();
            // idEmpleado is cast to char(20), so this column reaches the caller as text rather
            // than a number.
            query.Append("select cast(A.idEmpleado as char(20)) as idEmpleado, A.codigo, ");
            query.Append("concat(B.nombre, ' ', B.apellidoPaterno, ' ', B.apellidoMaterno) as empleado, ");
            query.Append("A.telefono, A.celular, ");
            query.Append("C.descripcion as sucursal, A.idPersona, ");
            query.Append("A.sueldo, A.ajuste, A.estatus, ");
            // Maps estatus 0 to 4 to readable labels. Any other value, including null, falls to
            // the else branch and gives an empty string.
            query.Append("(case A.estatus when 0 then 'INACTIVO' when 1 then 'ACTIVO' when 2 then 'VACACIONES' when 3 then 'INCAPACITADO' when 4 then 'SUSPENDIDO' else '' end) as estado, D.clave as claveNacionalidad, D.nacionalidad, ");
            query.Append("E.descripcion as puesto, ");
            query.Append("A.montoInfonavit, A.procesarInfonavit, ");
            // Derives a SI/NO flag from the amount: zero, a negative amount or null all give NO,
            // since a null comparison falls to the else branch.
            query.Append("case when A.montoInfonavit > 0 then 'SI' else 'NO' end as infonavit, ");
            query.Append("A.realizaEntregas ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.EMPLEADO));
            // These three joins are inner joins, so an employee with no matching persona, sucursal
            // or pais clave is left out of the list.
            query.Append(string.Format("inner join {0} B on A.idPersona=B.idPersona ", Objetos.Tablas.PERSONA));
            query.Append(string.Format("inner join {0} C on A.idSucursal=C.idSucursal ", Objetos.Tablas.SUCURSAL));
            query.Append(string.Format("inner join {0} D on A.nacionalidad=D.clave ", Objetos.Tablas.PAIS));
            // A left join keeps employees with no puesto, and their puesto column is null.
            query.Append(string.Format("left join {0} E on A.idPuesto=E.idPuesto ", Objetos.Tablas.PUESTO));
            // 1=1 gives a where clause that is always present, so every later condition can start
            // with "and".
            query.Append("where 1=1 ");

            // idSucursal 0 lists employees of every sucursal and every estatus, sorted. Any other
            // value lists only active employees (estatus 1) of that sucursal, with no order by.
            if (idSucursal == 0)
            {
                if (columnaOrdenamiento == 0)
                {
                    // Ordinal 3 is the concatenated empleado name column of the select list.
                    query.Append("order by 3 ");
                }
                else
                {
                    // columnaOrdenamiento is used as a select-list position; for example, 2 sorts
                    // by codigo and 6 by sucursal.
                    query.Append(string.Format("order by {0} ", columnaOrdenamiento));
                }
            }
            else
            {
                // The id is written into the text, so this statement has no @idSucursal to bind.
                query.Append(string.Format("and A.idSucursal={0} ", idSucursal));
                query.Append("and A.estatus = 1 ");
            }

            return query;
        }

        public StringBuilder actualizarEmpleado()
        {
            StringBuilder query = new StringBuilder();
            query.Append(string.Format("update {0} ", Objetos.Tablas.EMPLEADO));
            query.Append("set idSucursal=@idSucursal, ");
            query.Append("estatus=@estatus, ");
            query.Append("telefono=@telefono, ");
            query.Append("celular=@celular, ");
            query.Append("idPuesto=@idPuesto, ");
            query.Append("idCategoria=@idCategoria, ");
            query.Append("seguroSocial=@seguroSocial, ");
            query.Append("sueldo=@sueldo, ");
            query.Append("fechaIngreso=@fechaIngreso, ");
            query.Append("usuarioModificacion=@usuarioModificacion, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("idArea=@idArea, ");
            query.Append("ajuste=@ajuste, ");
            query.Append("montoFalta=@montoFalta, ");
            query.Append("montoFaltaJustificada=@montoFaltaJustificada, ");
            query.Append("nacionalidad=@nacionalidad, ");
            query.Append("montoInfonavit=@montoInfonavit, ");
            query.Append("procesarInfonavit=@procesarInfonavit, ");
            query.Append("clavePersonal=@clavePersonal, ");
            query.Append("atiende=@atiende, ");
            query.Append("realizaEntregas=@realizaEntregas ");
            query.Append("where idEmpleado=@idEmpleado");

            return query;
        }

        public StringBuilder listaEmpleadosPorPuesto(int idPuesto)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select A.idEmpleado, ");
            query.Append("concat(B.nombre, ' ', B.apellidoPaterno, ' ', B.apellidoMaterno) as chofer ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.EMPLEADO));
            query.Append(string.Format("inner join {0} B on A.idPersona=B.idPersona ", Objetos.Tablas.PERSONA));
            query.Append("where 1=1 ");

            // In this case puesto is ignored, and the realizaEntregas flag on the employee selects
            // the rows.
            if (idPuesto == 4) // CUALQUIER PUESTO QUE REALIZE ENTREGAS.
            {
                query.Append("and A.realizaEntregas = 1 ");
            }
            else
            {
                // The idPuesto value goes into the text as a literal, so nothing needs binding.
                query.Append(string.Format("and A.idPuesto = {0} ", idPuesto));
            }

            // Applies to both branches above; order by 2 sorts by the chofer name column.
            query.Append(" and A.estatus = 1 ");
            query.Append("order by 2 ");
            return query;
        }

        public StringBuilder listaEmpleadosPorPuesto(System.Collections.Generic.List<int> puestos)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select A.idEmpleado, ");
            query.Append("concat(B.nombre, ' ', B.apellidoPaterno, ' ', B.apellidoMaterno) as chofer ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.EMPLEADO));
            query.Append(string.Format("inner join {0} B on A.idPersona=B.idPersona ", Objetos.Tablas.PERSONA));
            query.Append("where 1=1 ");
            // The ids are joined with commas into the text; for example, a list of 2 and 5 gives
            // "in (2,5)".
            query.Append(string.Format("and A.idPuesto in ({0}) ", string.Join(",", puestos)));
            query.Append(" and A.estatus = 1 ");
            query.Append("order by 2 ");

            return query;
        }

        public StringBuilder buscarEmpleadoPorCodigo()
        {
            StringBuilder query = new StringBuilder();
            // Only the stored codigo is trimmed before comparing, so @codigo must already be
            // trimmed; only active employees (estatus 1) match.
            query.Append(string.Format("select codigo, idEmpleado from {0} where trim(codigo)=@codigo and estatus=1", Objetos.Tablas.EMPLEADO));
            return query;
        }

        /// <summary>
        /// The inner join supplies the sucursal abreviatura; an employee whose idSucursal has no
        /// sucursal row returns nothing.
        /// </summary>
        public StringBuilder empleadoPorId()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select A.idEmpleado,A.codigo,A.idPersona,A.idSucursal,A.estatus,A.telefono, ");
            query.Append("A.celular,A.idPuesto,A.idCategoria,A.seguroSocial,A.sueldo,A.usuarioCreacion,A.fechaCreacion, ");
            query.Append("A.usuarioModificacion,A.fechaModificacion,A.fechaIngreso,A.idArea,A.ajuste, ");
            query.Append("A.montoFalta,A.montoFaltaJustificada,B.abreviatura,A.nacionalidad,A.montoInfonavit,A.procesarInfonavit, ");
            query.Append("A.clavePersonal,A.atiende,A.realizaEntregas ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.EMPLEADO));
            query.Append(string.Format("inner join {0} B on (A.idSucursal=B.idSucursal) ", Objetos.Tablas.SUCURSAL));
            query.Append("where idEmpleado=@idEmpleado ");

            return query;
        }

        public StringBuilder obtenerBuscarClavePersonal()
        {
            StringBuilder query = new StringBuilder();
            // Returns atiende for active employees whose trimmed clavePersonal matches; if several
            // share a clave, several rows come back.
            query.Append(string.Format("select atiende from {0} where trim(clavePersonal)=@clavePersonal and estatus=1", Objetos.Tablas.EMPLEADO));
            return query;
        }

        public StringBuilder guardarEmpleado()
        {
            StringBuilder query = new StringBuilder();
            // Column list and values list keep the same order, and idEmpleado is supplied by the
            // caller, not generated here.
            query.Append(string.Format("insert into {0} (idEmpleado,codigo,idPersona,idSucursal,estatus,telefono,celular,idPuesto,idCategoria,seguroSocial,sueldo,fechaIngreso,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,idArea,ajuste,montoFalta,montoFaltaJustificada,nacionalidad,montoInfonavit,procesarInfonavit,clavePersonal,atiende,realizaEntregas) ", Objetos.Tablas.EMPLEADO));
            query.Append("values (@idEmpleado,@codigo,@idPersona,@idSucursal,@estatus,@telefono,@celular,@idPuesto,@idCategoria,@seguroSocial,@sueldo,@fechaIngreso,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion,@idArea,@ajuste,@montoFalta,@montoFaltaJustificada,@nacionalidad,@montoInfonavit,@procesarInfonavit,@clavePersonal,@atiende,@realizaEntregas)");

            return query;
        }

        public StringBuilder cambiarEstatusEmpleado()
        {
            StringBuilder query = new StringBuilder();
            // Changes only estatus; all other columns stay untouched.
            query.Append(string.Format("update {0} set estatus=@estatus where idEmpleado=@idEmpleado", Objetos.Tablas.EMPLEADO));
            return query;
        }

        public StringBuilder obtenerCodigoEmpleado()
        {
            StringBuilder query = new StringBuilder();
            // Trims each codigo, casts it to an unsigned number and takes the maximum, so codes
            // "7" and "12" give 12, not the text maximum "7". ifnull turns an empty table into 0,
            // then 1 is added and the result is cast back to text: 12 gives "13", and an empty
            // table gives "1".
            query.Append(string.Format("select cast(ifnull(max(cast(trim(codigo) as unsigned)),0)+1 as char) from {0}", Objetos.Tablas.EMPLEADO));
            return query;
        }
    }
}
