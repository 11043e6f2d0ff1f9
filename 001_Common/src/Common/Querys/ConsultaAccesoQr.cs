/*
 * Builds SQL text as StringBuilder objects for QR access rows and for two other pending lists,
 * unpaid transfers and workshop reports. No method touches a database or binds values, so the
 * caller must supply every @parameter the text names. The three list methods return rows with the
 * same leading column names. Each of the three count methods applies the filters of one list
 * method. guardar, guardarCodigo and omitirCodigo move access rows between estatus values, and
 * guardar retires earlier rows before it adds a new one.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaAccesoQr
    {
        public StringBuilder validacion()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select idAccesoQr, idRemision, consecutivo, numeroViaje, idSucursal, usuarioCreacion, fechaCreacion, usuarioModificacion, fechaModificacion, estatus ");
            strSql.Append(string.Format("from {0} ", Tablas.ACCESO_QR));

            strSql.Append("where idRemision=@idRemision ");
            strSql.Append("and numeroViaje=@numeroViaje ");
            
            return strSql;
        }

        public StringBuilder listadoNotificaciones(string usuario)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select A.idAccesoQr, A.idRemision, A.consecutivo, A.numeroViaje, A.idSucursal, A.usuarioCreacion, A.fechaCreacion, A.usuarioModificacion, A.fechaModificacion, A.estatus, B.cliente ");
            strSql.Append(string.Format("from {0} A ", Tablas.ACCESO_QR));
            // Although this is a left join, the cliente test below drops rows that have no
            // matching remission, because a null cliente makes NOT IN yield null rather than true.
            strSql.Append(string.Format("left join {0} B on (A.idRemision=B.idRemision) ", Tablas.REMISION_SUCURSAL));

            // The always-true condition lets every optional filter that follows start with "and".
            strSql.Append("where 1=1 ");

            if (usuario.Trim().Length > 0)
            {
                strSql.Append("and A.usuarioCreacion=@usuarioCreacion ");
            }

            strSql.Append("and A.idSucursal=@idSucursal ");
            strSql.Append("and A.estatus=0 ");
            // Excludes one fixed client name; cuantosCodigos repeats this filter so its count
            // follows the same rule.
            strSql.Append("and B.cliente not in ('CLIENTE VENTANILLA SUPER CEDIS') ");

            return strSql;
        }

        /// <summary>
        /// Lists unpaid transfer remissions whose confirmation is still -1, using the column names
        /// of listadoNotificaciones. idAccesoQr is 0, numeroViaje is 1 and fechaModificacion is the
        /// current time, while cliente joins the person's three name parts.
        /// </summary>
        public StringBuilder listadoTransferencias(string usuario)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select\t0 as idAccesoQr, A.idRemision, A.consecutivo, 1 as numeroViaje, A.idSucursal, A.usuarioCreacion, A.fechaCreacion, '' as usuarioModificacion, now() as fechaModificacion, A.estatus, concat(C.nombre,' ', C.apellidoPaterno,' ', C.apellidoMaterno) as cliente ");
            strSql.Append(string.Format("from \t{0} A ", Tablas.REMISION));
            strSql.Append(string.Format("inner join {0} B on (A.idCliente=B.idCliente) ", Tablas.CLIENTE));
            strSql.Append(string.Format("inner join {0} C on (C.idPersona=B.idPersona) ", Tablas.PERSONA));

            strSql.Append("where 1=1 ");

            if (usuario.Trim().Length > 0)
            {
                strSql.Append("and A.usuarioCreacion=@usuarioCreacion ");
            }

            strSql.Append("and A.idSucursal=@idSucursal ");
            strSql.Append("and A.esTransferencia=1 ");
            strSql.Append("and A.pagado=0 ");
            strSql.Append("and A.transferenciaConfirmada=-1 ");
            // Only remissions with a positive consecutivo are listed, and consultarTransferencias
            // counts with the same condition.
            strSql.Append("and A.consecutivo>0 ");

            return strSql;
        }

        /// <summary>
        /// Lists workshop reports at estatus 0 with the same leading columns as the access list.
        /// The report id is reused as idAccesoQr and idSucursal is fixed at 0, so this list has no
        /// branch filter. Extra columns carry details, location data and the driver name.
        /// </summary>
        public StringBuilder listadoReportesTaller(string usuario)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select\tA.idReporteLogisticaTaller as idAccesoQr, A.idReporteLogisticaTaller, A.consecutivo, 0 as numeroViaje,0 as idSucursal, A.usuarioCreacion, A.fechaCreacion, ");
            strSql.Append("A.usuarioModificacion as usuarioModificacion, now() as fechaModificacion, A.estatus, concat(B.codigoInterno,' - ', B.nombre) as cliente, ");
            strSql.Append("concat('[',C.descripcion,' - ',D.descripcion,'] - ', ' ', A.comentarios) as detalles,A.urlMaps,A.cargado,A.noOrillado,A.telefono,A.lugar,F.nombre as chofer ");
            strSql.Append(string.Format("from \t{0} A ", Tablas.REPORTE_LOGISTICA_TALLER));
            strSql.Append(string.Format("inner join {0} B on (A.idCamion=B.idCamion) ", Tablas.CAMION));
            // The fault catalogue is joined twice under different aliases, once for the general
            // fault and once for the possible fault, so both descriptions go into detalles.
            strSql.Append(string.Format("inner join {0} C on (A.fallaGeneral=C.codigoFalla) ", Tablas.FALLA_GENERAL_TALLER));
            strSql.Append(string.Format("inner join {0} D on (A.posibleFalla=D.codigoFalla) ", Tablas.FALLA_GENERAL_TALLER));
            strSql.Append(string.Format("inner join {0} E on (A.idChofer=E.idEmpleado) ", Tablas.EMPLEADO));
            // Every join is inner, so a report is not listed when its truck, either fault code,
            // its driver or the driver's person record has no match.
            strSql.Append(string.Format("inner join {0} F on (E.idPersona=F.idPersona) ", Tablas.PERSONA));

            strSql.Append("where 1=1 ");
            
            if (usuario.Trim().Length > 0)
            {
                strSql.Append("and A.usuarioCreacion=@usuarioCreacion ");
            }

            strSql.Append("and A.estatus=0 ");
            
            return strSql;
        }

        public StringBuilder guardar()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("update {0} set estatus=2 where idRemision=@idRemision and numeroViaje=@numeroViaje; ", Tablas.ACCESO_QR));

            strSql.Append(string.Format("insert into {0} (idRemision, consecutivo, numeroViaje, idSucursal, usuarioCreacion, fechaCreacion, usuarioModificacion, fechaModificacion, estatus) values ", Tablas.ACCESO_QR));
            strSql.Append("(@idRemision, @consecutivo, @numeroViaje, @idSucursal, @usuarioCreacion, now(), @usuarioModificacion, now(), @estatus) ");

            return strSql;
        }

        /// <summary>
        /// Sets every row for the remission and trip to estatus 1 and records the modifying user
        /// and the current time.
        /// </summary>
        public StringBuilder guardarCodigo()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("update {0} set estatus=1,usuarioModificacion=@usuarioModificacion,fechaModificacion=now() where idRemision=@idRemision and numeroViaje=@numeroViaje; ", Tablas.ACCESO_QR));
            
            return strSql;
        }

        /// <summary>
        /// Only the exact, case-sensitive value "REMISION" sets the access row with that id to
        /// estatus 3. Any other tipo, null included, takes the transfer branch.
        /// </summary>
        public StringBuilder omitirCodigo(string tipo)
        {
            StringBuilder strSql = new StringBuilder();
            if (tipo == "REMISION")
            {
                strSql.Append(string.Format("update {0} set estatus=3,usuarioModificacion=@usuarioModificacion,fechaModificacion=now() where idAccesoQr=@idAccesoQr; ", Tablas.ACCESO_QR));
            }
            else
            {
                // Here @idAccesoQr must hold a remission id, since listadoTransferencias reports
                // idAccesoQr as 0. The -1 guard means only still-pending transfers are set to 0.
                strSql.Append(string.Format("update {0} set transferenciaConfirmada=0 where idRemision=@idAccesoQr and transferenciaConfirmada=-1; ", Tablas.REMISION));
            }

            return strSql;
        }

        /// <summary>
        /// Counts the rows that listadoNotificaciones returns for the same argument and parameters,
        /// using the same join and filters.
        /// </summary>
        public StringBuilder cuantosCodigos(string usuario)
        {
            StringBuilder strSql = new StringBuilder();
            
            strSql.Append("select count(0) as cuantosCodigos ");
            strSql.Append(string.Format("from {0} A ", Tablas.ACCESO_QR));
            strSql.Append(string.Format("left join {0} B on (A.idRemision=B.idRemision) ", Tablas.REMISION_SUCURSAL));

            strSql.Append("where 1=1 ");

            if (usuario.Trim().Length > 0)
            {
                strSql.Append("and A.usuarioCreacion=@usuarioCreacion ");
            }

            strSql.Append("and A.idSucursal=@idSucursal ");
            strSql.Append("and A.estatus=0 ");
            strSql.Append("and B.cliente not in ('CLIENTE VENTANILLA SUPER CEDIS') ");

            return strSql;
        }

        /// <summary>
        /// Counts pending transfers with the filters of listadoTransferencias but without its
        /// client and person joins. A remission that lacks those matches is therefore counted here
        /// but not listed.
        /// </summary>
        public StringBuilder consultarTransferencias(string usuario)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select count(0) as cuantos ");
            strSql.Append(string.Format("from {0} ", Tablas.REMISION));

            strSql.Append("where esTransferencia=1 ");
            strSql.Append("and pagado=0 ");
            strSql.Append("and transferenciaConfirmada=-1 ");

            if (usuario.Trim().Length > 0)
            {
                strSql.Append("and usuarioCreacion=@usuarioCreacion ");
            }

            strSql.Append("and idSucursal=@idSucursal ");
            strSql.Append("and consecutivo > 0 ");

            return strSql;
        }

        /// <summary>
        /// Counts workshop reports at estatus 0, optionally by creator. It has none of the joins in
        /// listadoReportesTaller, so it also counts reports those joins would drop.
        /// </summary>
        public StringBuilder consultarTaller(string usuario)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select count(0) as cuantos ");
            strSql.Append(string.Format("from {0} ", Tablas.REPORTE_LOGISTICA_TALLER));

            strSql.Append("where estatus=0 ");

            if (usuario.Trim().Length > 0)
            {
                strSql.Append("and usuarioCreacion=@usuarioCreacion ");
            }

            return strSql;
        }
    }
}
