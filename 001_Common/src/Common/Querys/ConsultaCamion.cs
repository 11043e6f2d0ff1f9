/*
 * Builds SQL text, returned as StringBuilder objects, for trucks, spare parts, truck services,
 * workshop orders with their per-stage records, the failure catalogue and logistics reports; the
 * caller executes the text and binds the @-named parameters. Table names come from Tablas
 * constants through string.Format. Most values travel as parameters, but the list-driven methods
 * write values straight into the text, with strings passed through escapar first. For workshop
 * orders, siguienteOrdenTaller supplies the next id and consecutivo, guardarOrdenTaller inserts
 * the order and its flow row, and avanzarFlujo moves both to a new status. Each stage's guardar,
 * actualizar and obtener methods then write and read rows by idOrdenTaller. The class keeps no
 * state, and every method starts a new builder.
 */
using Common.Entities;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    /// <summary>
    /// Holds no fields, so one instance can build any number of queries and the builders it returns
    /// are independent of each other.
    /// </summary>
    public class ConsultaCamion
    {
        public StringBuilder actualizarCamion()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("update {0} ", Tablas.CAMION));
            sb.Append("set nombre=@nombre, ");
            sb.Append("codigoInterno=@codigoInterno, ");
            sb.Append("descripcion=@descripcion, ");
            sb.Append("placas=@placas, ");
            sb.Append("numeroSerie=@numeroSerie, ");
            sb.Append("capacidad=@capacidad, ");
            sb.Append("tipo=@tipo, ");
            sb.Append("modelo=@modelo, ");
            sb.Append("adaptacion=@adaptacion, ");
            sb.Append("chofer=@chofer, ");
            sb.Append("combustible=@combustible, ");
            sb.Append("idSucursal=@idSucursal, ");
            sb.Append("estatus=@estatus, ");
            sb.Append("fechaModificacion=@fechaModificacion, ");
            sb.Append("usuarioModificacion=@usuarioModificacion, ");
            // This last assignment carries no trailing comma; if a column is added after it, the
            // comma has to move too, or the where clause would follow a dangling comma.
            sb.Append("costoViaje=@costoViaje ");
            sb.Append("where idCamion=@idCamion");

            return sb;
        }
        public StringBuilder buscarCamionPorCodigo()
        {
            StringBuilder sb = new StringBuilder();

            // Compares against the trimmed stored code, so a code saved with surrounding spaces
            // still matches, while @codigoInterno itself is not trimmed here; estatus=1 limits the
            // search to active trucks, so an inactive truck with the same code is not returned.
            sb.Append(string.Format("select idCamion from {0} where trim(codigoInterno)=@codigoInterno and estatus=1", Tablas.CAMION));

            return sb;
        }

        /// <summary>
        /// Lists the spare parts linked to one truck, taking code and description from the parts
        /// catalogue; the inner join drops any link row whose idRefaccion has no catalogue entry.
        /// </summary>
        public StringBuilder refaccionesCamion()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("select\tA.idCamionRefaccion, ");
            sb.Append("A.idCamion, ");
            sb.Append("A.idRefaccion, ");
            sb.Append("B.codigo, ");
            sb.Append("B.descripcion as refaccion, ");
            sb.Append("A.cantidad ");
            sb.Append(string.Format("from {0} A ", Tablas.CAMION_REFACCION));
            sb.Append(string.Format("inner join {0} B on (A.idRefaccion=B.idRefaccion) ", Tablas.REFACCION));
            sb.Append("where A.idCamion=@idCamion");
            return sb;
        }
        public StringBuilder serviciosCamion(long idServicioCamion)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("select idServicioCamion,idCamion,descripcion,periodicidad,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion ");
            sb.Append(string.Format("from {0} ", Tablas.SERVICIO_CAMION));
            // The always-true 1=1 lets each optional condition start with "and", whichever branch
            // runs.
            sb.Append("where 1=1 ");
            if (idServicioCamion > 0)
            {
                sb.Append("and idServicioCamion=@idServicioCamion ");
            }
            else
            {
                sb.Append("and idCamion=@idCamion ");
            }
            return sb;
        }
        /// <summary>
        /// Lists the parts configured for one truck service, joined to the catalogue for their code
        /// and description.
        /// </summary>
        public StringBuilder refaccionesServicio()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("select \tA.idRefaccionServicio, A.idServicioCamion, A.idRefaccion, A.cantidad, B.codigo, B.descripcion ");
            sb.Append(string.Format("from {0} A ", Tablas.REFACCION_SERVICIO));
            sb.Append(string.Format("inner\tjoin {0} B on (A.idRefaccion=B.idRefaccion) ", Tablas.REFACCION));
            sb.Append("where A.idServicioCamion=@idServicioCamion");
            return sb;
        }
     
        public StringBuilder guardarOrdenTaller()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("insert into {0} ", Tablas.ORDEN_TALLER));
            sb.Append("(idOrdenTaller,idCamion,consecutivo,fechaOrden,tipoOrden,observaciones,tipoProgramacion,tiempoEspera,estatus,idSucursal,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,idChofer, lugar, estatusUnidad, clasificacion, diagnosticoRapido) values ");
            sb.Append("(@idOrdenTaller,@idCamion,@consecutivo,@fechaOrden,@tipoOrden,@observaciones,@tipoProgramacion,@tiempoEspera,@estatus,@idSucursal,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion,@idChofer,@lugar,@estatusUnidad,@clasificacion,@diagnosticoRapido); ");

            sb.Append(string.Format("insert into {0} (idOrdenTaller,estatus,comentarioReportado,usuarioReportado,fechaReportado,maquinaReportado) values ", Tablas.FLUJO_ORDEN_TALLER));
            // string.Format with no placeholders just returns the literal unchanged.
            sb.Append(string.Format("(@idOrdenTaller,@estatus,@comentarioReportado,@usuarioReportado,@fechaReportado,@maquinaReportado) "));
            return sb;
        }
        /// <summary>
        /// Builds one of two updates. For a REVISION_RAPIDA order reaching R_FINAL, only status,
        /// user and time change, and every other detail is left as stored. Otherwise all editable
        /// details are rewritten, and estatus is included only for REVISION_RAPIDA; for other types
        /// this text leaves status alone, and avanzarFlujo is the method here that sets it.
        /// fechaModificacion comes from the database clock now(), not from a bound value.
        /// </summary>
        public StringBuilder actualizarOrden(TipoOrdenTaller tipoOrdenTaller, EstatusOrdenTaller estatusOrdenTaller)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set ", Tablas.ORDEN_TALLER));
            if (tipoOrdenTaller==TipoOrdenTaller.REVISION_RAPIDA && estatusOrdenTaller==EstatusOrdenTaller.R_FINAL)
            {
                // The first assignment has no leading comma and every later one starts with one,
                // so the branches can add or drop columns without leaving a stray comma.
                sb.Append("usuarioModificacion=@usuarioModificacion "); 
                sb.Append(",fechaModificacion=now() "); 
                sb.Append(",estatus=@estatus "); 
            }
            else
            {
                sb.Append("tipoOrden=@tipoOrden "); 
                sb.Append(",observaciones=@observaciones "); 
                sb.Append(",tipoProgramacion=@tipoProgramacion "); 
                sb.Append(",tiempoEspera=@tiempoEspera "); 
                sb.Append(",usuarioModificacion=@usuarioModificacion "); 
                sb.Append(",fechaModificacion=now() "); 
                sb.Append(",idChofer=@idChofer ");
                sb.Append(",lugar=@lugar ");
                sb.Append(",estatusUnidad=@estatusUnidad ");
                // Only quick-review orders get their status written in this branch, so for other
                // types @estatus does not need to be bound.
                if (tipoOrdenTaller == TipoOrdenTaller.REVISION_RAPIDA) { sb.Append(",estatus=@estatus "); }
                sb.Append(",clasificacion=@clasificacion ");
                sb.Append(",diagnosticoRapido=@diagnosticoRapido ");
            }            
           
            sb.Append("where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }
        public StringBuilder guardarFallasOrdenTaller(List<FallaGeneralTaller> fallas)
        {
            List<string> param = new List<string>();
            StringBuilder sb = new StringBuilder();
            // Limiting the delete to @origen keeps failures stored under another origin value;
            // ordenesTaller labels origen 0 as OT and every other value as FLUJO.
            sb.Append(string.Format("delete from {0} where idOrdenTaller = @idOrdenTaller and origen=@origen; ", Tablas.ORDEN_TALLER_FALLA));

            sb.Append(string.Format("insert into {0} ", Tablas.ORDEN_TALLER_FALLA));
            sb.Append("(idOrdenTaller, codigoFalla, origen, comentarios) values ");
            foreach (FallaGeneralTaller f in fallas)
            {
                // escapar returns null for a null value, and string.Format renders null as empty
                // text, so a missing code or comment is stored as an empty string ''.
                param.Add(string.Format("(@idOrdenTaller, '{0}', @origen,'{1}')", escapar(f.codigoFalla), escapar(f.comentarios)));
            }
            sb.Append(string.Join(",", param));
            sb.Append(";");
            return sb;
        }

        public StringBuilder guardarRefaccionesTaller(List<RefaccionEnTaller> refacciones)
        {
            List<string> param = new List<string>();
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("delete from {0} where idOrdenTaller = @idOrdenTaller; ", Tablas.REFACCION_EN_TALLER));

            sb.Append(string.Format("insert into {0} ", Tablas.REFACCION_EN_TALLER));
            sb.Append("(idOrdenTaller, idRefaccion, cantidad) values ");
            foreach (RefaccionEnTaller r in refacciones)
            {
                param.Add(string.Format("(@idOrdenTaller, {0}, {1})", r.idRefaccion,r.cantidad));
            }
            sb.Append(string.Join(",", param));
            sb.Append(";");
            return sb;
        }

        public StringBuilder ordenes(long idOrdenTaller, bool todosNoEntregados, bool incluirRapidos, TipoOrdenTaller tipoOrdenTaller)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select\tA.idOrdenTaller, A.consecutivo, B.codigoInterno as codigoInternoCamion, A.tipoOrden, A.observaciones, A.fechaCreacion, A.usuarioCreacion, A.estatus, B.idCamion, B.descripcion, ");
            // The revision and delivery tables are left-joined, so an order without those rows
            // still appears; ifnull swaps the missing dates for the 0001-01-01 sentinel so these
            // columns are never null.
            sb.Append("A.tipoProgramacion, A.tiempoEspera, ifnull(C.fechaCreacion,'0001-01-01 00:00:00') as fechaRevision, ifnull(D.fechaCreacion,'0001-01-01 00:00:00') as fechaEntrega, ");
            sb.Append("A.idChofer,A.lugar,A.estatusUnidad,A.clasificacion,A.diagnosticoRapido ");
            sb.Append(string.Format("from {0} A ", Tablas.ORDEN_TALLER));
            sb.Append(string.Format("inner\tjoin {0} B on (A.idCamion=B.idCamion) ", Tablas.CAMION));
            sb.Append(string.Format("left\tjoin {0} C on (A.idOrdenTaller=C.idOrdenTaller) ", Tablas.ORDEN_TALLER_REVISION));
            sb.Append(string.Format("left\tjoin {0} D on (A.idOrdenTaller=D.idOrdenTaller) ", Tablas.ORDEN_TALLER_ENTREGADO));
            sb.Append("where 1 = 1 ");
            if (tipoOrdenTaller != TipoOrdenTaller.TODOS)
            {
                // The enum is cast to its integer and written into the text, so its numeric values
                // must equal the tipoOrden numbers stored in the table.
                sb.Append(string.Format("and A.tipoOrden={0} ",(int)tipoOrdenTaller));
            }
            if (todosNoEntregados)
            {
                sb.Append("and A.estatus not in (5,6) ");
            }
            else
            {
                if (idOrdenTaller > 0)
                {
                    sb.Append("and A.idOrdenTaller=@idOrdenTaller ");
                }
                else
                {
                    // DATE_FORMAT reduces fechaCreacion to its year-month-day text, so only the
                    // day counts: an order created at any hour on the @fechaFin day is still
                    // included.
                    sb.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                }
            }
            if (incluirRapidos)
            {
                // Per ordenesTaller's labels, 0, 1 and 2 are PREVENTIVO, CORRECTIVO and
                // REVISION_RAPIDA. This condition is added on top of any type filter, so asking
                // for type REVISION_RAPIDA with incluirRapidos false matches no rows.
                sb.Append("and A.tipoOrden in (0,1,2) ");
            }
            else
            {
                sb.Append("and A.tipoOrden in (0,1) ");
            }

            sb.Append("order by A.idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Reads one order's failures, joined on codigoFalla to the catalogue for descriptions; the
        /// inner join drops a failure whose code is not in the catalogue.
        /// </summary>
        public StringBuilder obtenerFallas()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select B.idFallaGeneralTaller, B.codigoFalla, B.descripcion, A.origen, A.comentarios ");
            sb.Append(string.Format("from {0} A ", Tablas.ORDEN_TALLER_FALLA));
            sb.Append(string.Format("inner join {0} B on (A.codigoFalla=B.codigoFalla) ", Tablas.FALLA_GENERAL_TALLER));

            sb.Append("where 1 = 1 ");
            sb.Append("and A.idOrdenTaller=@idOrdenTaller ");
            return sb;
        }
        /// <summary>
        /// Starts from the order table and inner-joins the used parts and the catalogue, so an
        /// unknown order or a part missing from the catalogue yields no row.
        /// </summary>
        public StringBuilder obtenerRefacciones()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select\tB.idRefaccionEnTaller, A.idOrdenTaller, B.idRefaccion, C.descripcion, B.cantidad, C.codigo ");
            sb.Append(string.Format("from {0} A ",Tablas.ORDEN_TALLER));
            sb.Append(string.Format("inner\tjoin {0} B on (A.idOrdenTaller=B.idOrdenTaller) ", Tablas.REFACCION_EN_TALLER));
            sb.Append(string.Format("inner\tjoin {0} C on (B.idRefaccion=C.idRefaccion) ", Tablas.REFACCION));

            sb.Append("where 1 = 1 ");
            sb.Append("and A.idOrdenTaller=@idOrdenTaller ");
            return sb;
        }
        /// <summary>
        /// Returns the order's flow row with the comment, user, date and machine columns of every
        /// stage, plus the order's consecutivo from the joined order row.
        /// </summary>
        public StringBuilder obtenerFlujoOrdenTaller()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idFlujoOrdenTaller, A.idOrdenTaller, A.estatus, A.comentarioReportado, A.usuarioReportado, A.fechaReportado, A.maquinaReportado, A.comentarioRevision, A.usuarioRevision, A.fechaRevision, A.maquinaRevision, ");
            sb.Append("A.comentarioEnTaller, A.usuarioEnTaller, A.fechaEnTaller, A.maquinaEnTaller, A.comentarioFinalizado, A.usuarioFinalizado, A.fechaFinalizado, A.maquinaFinalizado, A.comentarioEntregado, A.usuarioEntregado, ");
            sb.Append("A.fechaEntregado, A.maquinaEntregado, A.comentarioCancelado, A.usuarioCancelado, A.fechaCancelado, A.maquinaCancelado, B.consecutivo ");
            sb.Append(string.Format("from {0} A ",Tablas.FLUJO_ORDEN_TALLER));
            sb.Append(string.Format("inner join {0} B on (A.idOrdenTaller = B.idOrdenTaller) ", Tablas.ORDEN_TALLER));

            sb.Append("where 1=1 ");
            sb.Append("and A.idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        public StringBuilder avanzarFlujo(FlujoOrdenTaller flujo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set estatus=@estatus where idOrdenTaller=@idOrdenTaller; ",Tablas.ORDEN_TALLER));
            sb.Append(string.Format("update {0} ",Tablas.FLUJO_ORDEN_TALLER));
            sb.Append("set estatus=@estatus ");
            switch (flujo.estatus)
            {
                case EstatusOrdenTaller.INICIAL:
                    break;
                case EstatusOrdenTaller.REPORTADO:
                    break;
                case EstatusOrdenTaller.REVISION:
                    // The leading comma continues the "set estatus=@estatus " clause above, and
                    // the last column of each stage has no comma, since the where clause follows.
                    sb.Append(",comentarioRevision=@comentarioRevision, ");
                    sb.Append("usuarioRevision=@usuarioRevision, ");
                    sb.Append("fechaRevision=@fechaRevision, ");
                    sb.Append("maquinaRevision=@maquinaRevision ");
                    break;
                case EstatusOrdenTaller.EN_TALLER:
                    sb.Append(",comentarioEnTaller=@comentarioEnTaller, ");
                    sb.Append("usuarioEnTaller=@usuarioEnTaller, ");
                    sb.Append("fechaEnTaller=@fechaEnTaller, ");
                    sb.Append("maquinaEnTaller=@maquinaEnTaller ");
                    break;
                case EstatusOrdenTaller.FINALIZADO:
                    sb.Append(",comentarioFinalizado=@comentarioFinalizado, ");
                    sb.Append("usuarioFinalizado=@usuarioFinalizado, ");
                    sb.Append("fechaFinalizado=@fechaFinalizado, ");
                    sb.Append("maquinaFinalizado=@maquinaFinalizado ");
                    break;
                case EstatusOrdenTaller.ENTREGADO:
                    sb.Append(",comentarioEntregado=@comentarioEntregado, ");
                    sb.Append("usuarioEntregado=@usuarioEntregado, ");
                    sb.Append("fechaEntregado=@fechaEntregado, ");
                    sb.Append("maquinaEntregado=@maquinaEntregado ");
                    break;
                case EstatusOrdenTaller.CANCELADO:
                    sb.Append(",comentarioCancelado=@comentarioCancelado, ");
                    sb.Append("usuarioCancelado=@usuarioCancelado, ");
                    sb.Append("fechaCancelado=@fechaCancelado, ");
                    sb.Append("maquinaCancelado=@maquinaCancelado ");
                    break;
                default:
                    break;
            }

            sb.Append("where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Inserts the revision-stage record for an order; the matching update and read methods
        /// below find it by idOrdenTaller.
        /// </summary>
        public StringBuilder guardarTallerRevision()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("insert into {0} (idOrdenTaller,tiempoEstimado,trabajoRealizar,mecanicoAsignado,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,comentarios,seUsaronRefacciones) ", Tablas.ORDEN_TALLER_REVISION));
            sb.Append("values (@idOrdenTaller,@tiempoEstimado,@trabajoRealizar,@mecanicoAsignado,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion,@comentarios,@seUsaronRefacciones) ");
            return sb;
        }

        public StringBuilder actualizarTallerRevision() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("update {0} set  ", Tablas.ORDEN_TALLER_REVISION));
            sb.Append("tiempoEstimado=@tiempoEstimado, ");
            sb.Append("trabajoRealizar=@trabajoRealizar, ");
            sb.Append("mecanicoAsignado=@mecanicoAsignado, ");
            sb.Append("usuarioModificacion=@usuarioModificacion, ");
            sb.Append("fechaModificacion=@fechaModificacion, ");
            sb.Append("comentarios=@comentarios, ");
            sb.Append("seUsaronRefacciones=@seUsaronRefacciones ");
            sb.Append("where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Returns the revision rows of one order, including their own idOrdenTallerRevision.
        /// </summary>
        public StringBuilder obtenerTallerRevision() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("select idOrdenTallerRevision, idOrdenTaller,tiempoEstimado,trabajoRealizar,mecanicoAsignado,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,comentarios,seUsaronRefacciones from {0} ", Tablas.ORDEN_TALLER_REVISION));
            sb.Append(" where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Inserts the in-workshop stage record, which carries only observations and audit columns.
        /// </summary>
        public StringBuilder guardarTallerEnTaller()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("insert into {0} (idOrdenTaller,observaciones,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion) ", Tablas.ORDEN_TALLER_EN_TALLER));
            sb.Append("values (@idOrdenTaller,@observaciones,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion) ");
            return sb;
        }

        public StringBuilder actualizarTallerEnTaller()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("update {0} set  ", Tablas.ORDEN_TALLER_EN_TALLER));
            sb.Append("observaciones=@observaciones, ");
            sb.Append("usuarioModificacion=@usuarioModificacion, ");
            sb.Append("fechaModificacion=@fechaModificacion ");
            sb.Append("where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Reads the in-workshop stage rows of one order, own id included.
        /// </summary>
        public StringBuilder obtenerTallerEnTaller()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("select idOrdenTallerEnTaller,idOrdenTaller,observaciones,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion from {0} ", Tablas.ORDEN_TALLER_EN_TALLER));
            sb.Append(" where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Inserts the finished-stage record; ordenesTaller reads its horasTrabajo, montoTotal and
        /// mechanic for the report.
        /// </summary>
        public StringBuilder guardarTallerFinalizado() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("insert into {0} (idOrdenTaller,tipoReparacion,horasTrabajo,observaciones,mecanicoAsignado,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,montoTotal) ", Tablas.ORDEN_TALLER_FINALIZADO));
            sb.Append("values (@idOrdenTaller,@tipoReparacion,@horasTrabajo,@observaciones,@mecanicoAsignado,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion,@montoTotal) ");
            return sb;
        }

        public StringBuilder actualizarTallerFinalizado() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("update {0} set  ", Tablas.ORDEN_TALLER_FINALIZADO));
            sb.Append("tipoReparacion=@tipoReparacion, ");
            sb.Append("horasTrabajo=@horasTrabajo, ");
            sb.Append("observaciones=@observaciones, ");
            sb.Append("mecanicoAsignado=@mecanicoAsignado, ");
            sb.Append("usuarioModificacion=@usuarioModificacion, ");
            sb.Append("fechaModificacion=@fechaModificacion, ");
            sb.Append("montoTotal=@montoTotal ");
            sb.Append("where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Reads the finished-stage rows of one order.
        /// </summary>
        public StringBuilder obtenerTallerFinalizado() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("select idOrdenTallerFinalizado,idOrdenTaller,tipoReparacion,horasTrabajo,observaciones,mecanicoAsignado,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,montoTotal from {0} ", Tablas.ORDEN_TALLER_FINALIZADO));
            sb.Append(" where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Inserts the delivery record; ordenes and ordenesTaller use its fechaCreacion as the
        /// delivery date.
        /// </summary>
        public StringBuilder guardarTallerEntregado() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("insert into {0} (idOrdenTaller,entregadoA,observaciones,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion) ", Tablas.ORDEN_TALLER_ENTREGADO));
            sb.Append("values (@idOrdenTaller,@entregadoA,@observaciones,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion) ");
            return sb;
        }

        /// <summary>
        /// The id chooses between insert and update. The default 0 inserts a new catalogue failure
        /// with code, parent and status. Any other value, negative ones included, updates only the
        /// description and modification audit of that id, so code, parent and status cannot be
        /// changed through this text.
        /// </summary>
        public StringBuilder guardarFallaTaller(int idFallaGeneralTaller = 0)
        {
            StringBuilder sb = new StringBuilder();

            if (idFallaGeneralTaller == 0)
            {
                sb.Append(string.Format("insert into {0} (codigoFalla,descripcion,fallaPadre,estatus,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion) ", Tablas.FALLA_GENERAL_TALLER));
                sb.Append("values (@codigoFalla,@descripcion,@fallaPadre,@estatus,@usuarioCreacion,@fechaCreacion,@usuarioModificacion,@fechaModificacion) ");
            }
            else
            {
                sb.Append(string.Format("update {0} ", Tablas.FALLA_GENERAL_TALLER));
                sb.Append("set descripcion=@descripcion, ");
                sb.Append("usuarioModificacion=@usuarioModificacion, ");
                sb.Append("fechaModificacion=@fechaModificacion ");
                sb.Append("where idFallaGeneralTaller=@idFallaGeneralTaller ");

            }


            return sb;
        }

        /// <summary>
        /// Deletes one catalogue failure by its id; this text touches only the catalogue table.
        /// </summary>
        public StringBuilder eliminarFallaTaller()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("delete from {0} where idFallaGeneralTaller=@idFallaGeneralTaller ", Tablas.FALLA_GENERAL_TALLER));
            return sb;
        }

        /// <summary>
        /// Inserts a logistics report; consecutivo is bound by the caller, and
        /// siguienteReporteLogisticaTaller is the query here that computes a next value.
        /// </summary>
        public StringBuilder guardarReporteLogisticaTaller()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("insert into {0} (consecutivo, idCamion, lugar, urlMaps, fallaGeneral, posibleFalla, comentarios, estatus,idChofer, telefono, cargado, noOrillado, fechaCreacion, usuarioCreacion, fechaModificacion, usuarioModificacion)  ", Tablas.REPORTE_LOGISTICA_TALLER));
            sb.Append("values (@consecutivo, @idCamion, @lugar, @urlMaps, @fallaGeneral, @posibleFalla, @comentarios, @estatus, @idChofer, @telefono, @cargado, @noOrillado, @fechaCreacion, @usuarioCreacion, @fechaModificacion, @usuarioModificacion) ");

            return sb;
        }

        /// <summary>
        /// Links a logistics report to a workshop order and updates its status and modification
        /// audit in one statement.
        /// </summary>
        public StringBuilder asignarOrdenTaller()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("update {0} set  ", Tablas.REPORTE_LOGISTICA_TALLER));
            sb.Append("estatus=@estatus, ");
            sb.Append("idOrdenTaller=@idOrdenTaller, ");
            sb.Append("usuarioModificacion=@usuarioModificacion, ");
            sb.Append("fechaModificacion=@fechaModificacion ");
            sb.Append("where idReporteLogisticaTaller=@idReporteLogisticaTaller ");

            return sb;
        }

        public StringBuilder actualizarTallerEntregado() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("update {0} set  ", Tablas.ORDEN_TALLER_ENTREGADO));
            sb.Append("entregadoA=@entregadoA, ");
            sb.Append("observaciones=@observaciones, ");
            sb.Append("usuarioModificacion=@usuarioModificacion, ");
            sb.Append("fechaModificacion=@fechaModificacion ");
            sb.Append("where idOrdenTaller=@idOrdenTaller ");

            return sb;
        }

        /// <summary>
        /// Reads the delivery rows of one order.
        /// </summary>
        public StringBuilder obtenerTallerEntregado() {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format("select idOrdenTallerEntregado,idOrdenTaller,entregadoA,observaciones,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion from {0} ", Tablas.ORDEN_TALLER_ENTREGADO));
            sb.Append(" where idOrdenTaller=@idOrdenTaller ");
            return sb;
        }

        /// <summary>
        /// Looks up the failure catalogue in one of three modes. A blank code with no parents
        /// returns top-level failures whose fallaPadre is empty. A non-blank code returns that
        /// exact code and ignores any parents. A blank code with parents returns the children of
        /// any listed parent. Values are written in as escaped, quoted literals, so
        /// fallasTaller("", "A1", "B2") ends in "and fallaPadre in ('A1','B2') ".
        /// </summary>
        public StringBuilder fallasTaller(string codigoFalla,params string[] fallaPadre)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select idFallaGeneralTaller,codigoFalla,descripcion,estatus,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion ");
            sb.Append(string.Format("from {0} ", Tablas.FALLA_GENERAL_TALLER));
            sb.Append("where 1=1 ");
            
            if (codigoFalla.Trim().Length == 0 && fallaPadre.Length == 0)
            {
                sb.Append("and fallaPadre=''");
            }
            else if(codigoFalla != null)
            {
                // Blankness is tested on the trimmed code, but the untrimmed value is what gets
                // compared, so a code with surrounding spaces is matched with those spaces.
                if (codigoFalla.Trim().Length > 0)
                {
                    sb.Append("and codigoFalla='" + escapar(codigoFalla) + "'");
                }
                else
                {
                    if (fallaPadre.Length > 0)
                    {
                        var fallasPadreEscapadas = fallaPadre.Select(x => "'" + escapar(x) + "'");

                        sb.Append("and fallaPadre in (" + String.Join(",", fallasPadreEscapadas) + ") ");
                    }
                }
            }
            

            return sb;
        }

        /// <summary>
        /// Lists logistics reports created in the date range with their truck code; the left join
        /// keeps reports not yet linked to an order, and their ordenTaller column comes back null.
        /// </summary>
        public StringBuilder ordenesLogisticaTaller()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select \tA.idReporteLogisticaTaller,A.consecutivo,B.codigoInterno as codigoInternoCamion,B.idCamion,A.lugar,A.urlMaps,A.fallaGeneral,A.posibleFalla,A.comentarios,A.fechaCreacion,A.usuarioCreacion,A.estatus,A.idOrdenTaller, ");
            sb.Append("C.consecutivo as ordenTaller ");
            sb.Append(string.Format("from \t{0} A ",Tablas.REPORTE_LOGISTICA_TALLER));
            sb.Append(string.Format("inner\tjoin {0} B on (A.idCamion=B.idCamion) ", Tablas.CAMION));
            sb.Append(string.Format("left\tjoin {0} C on (A.idOrdenTaller=C.idOrdenTaller) ", Tablas.ORDEN_TALLER));

            sb.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            return sb;
        }

        /// <summary>
        /// Builds the workshop report, one row per order and failure, since the failure table is
        /// left-joined. It runs as two statements: first raising group_concat_max_len for the
        /// session so the materials list is not cut at MySQL's default length, then the select.
        /// Status and type numbers are turned into labels, dates are formatted as day/month/year.
        /// Rows are ordered by order, the first three characters of the failure code, origin and
        /// full code.
        /// </summary>
        public StringBuilder ordenesTaller(EstatusOrdenTaller estatus, TipoOrdenTaller tipoOrdenTaller)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SET SESSION group_concat_max_len = 1000000; select\tA.idOrdenTaller,lpad(A.consecutivo,5,'0') as Orden, B.codigoInterno as Unidad, (case A.tipoOrden when 0 then 'PREVENTIVO' when 1 then 'CORRECTIVO' else 'REVISION_RAPIDA' end) as Tipo, A.observaciones as Observaciones, A.fechaCreacion as Fecha, A.usuarioCreacion as Usuario, ");
            sb.Append("(case A.estatus when 0 then 'INICIAL' when 1 then 'REPORTADO' when 2 then 'REVISION' when 3 then 'EN_TALLER' when 4 then 'FINALIZADO' when 5 then 'ENTREGADO' when 6 then 'CANCELADO' when 7 then 'R_INICIO' when 8 then 'R_REVISION' when 9 then 'R_AJUSTE' when 10 then 'R_FINAL' else 'DESCONOCIDO' end ) as Estatus, ");
            sb.Append("date_format(ifnull(C.fechaCreacion,'0001-01-01 00:00:00'),'%d/%m/%Y %H:%i:%s') as 'Fecha Revision', date_format(ifnull(D.fechaCreacion,'0001-01-01 00:00:00'),'%d/%m/%Y %H:%i:%s') as 'Fecha Entrega', ");
            sb.Append("concat(H.nombre,' ',H.apellidoPaterno,' ',H.apellidoMaterno) as mecanicoRevision, ");
            // codigoFallaOrdenar keeps the first three characters of the failure code for
            // ordering, and bordeValidar pairs the order number with that same prefix, e.g. order
            // 12 with code ABC01 gives "12-ABC".
            sb.Append("concat(F.codigoFalla,'-',F.descripcion) as falla, E.comentarios, (case E.origen when 0 then 'OT' else 'FLUJO' end) as origen, left(F.codigoFalla,3) as codigoFallaOrdenar, ");
            sb.Append("concat(A.consecutivo,'-',left(F.codigoFalla,3)) as bordeValidar, ");
            // concat returns null when any part is null, so when the finished-stage mechanic is
            // missing, the revision mechanic's name is used. Quick-review orders, type 2, show the
            // revision's tiempoEstimado as hours; other types show the finished hours followed by
            // " h".
            sb.Append("ifnull(concat(K.nombre,' ',K.apellidoPaterno,' ',K.apellidoMaterno),concat(H.nombre,' ',H.apellidoPaterno,' ',H.apellidoMaterno)) as mecanicoAsignado, (case A.tipoOrden when 2 then C.tiempoEstimado else  concat(I.horasTrabajo,' h') end ) as horasTrabajadas, ");
            // Each materials entry ends with CHAR(10), and trimming the trailing one removes the
            // final newline left after the last entry.
            sb.Append("trim(TRAILING CHAR(10) from L.materialUtilizado) as materialUtilizado, I.montoTotal as costo, D.entregadoA ");
            sb.Append(string.Format("from {0} A ", Tablas.ORDEN_TALLER));
            sb.Append(string.Format("inner\tjoin {0} B on (A.idCamion=B.idCamion) ", Tablas.CAMION));
            sb.Append(string.Format("left\tjoin {0} C on (A.idOrdenTaller=C.idOrdenTaller) ", Tablas.ORDEN_TALLER_REVISION));
            sb.Append(string.Format("left\tjoin {0} D on (A.idOrdenTaller=D.idOrdenTaller) ", Tablas.ORDEN_TALLER_ENTREGADO));
            sb.Append(string.Format("left\tjoin {0} E on (A.idOrdenTaller=E.idOrdenTaller) ", Tablas.ORDEN_TALLER_FALLA));
            sb.Append(string.Format("left\tjoin {0} F on (E.codigoFalla=F.codigoFalla) ", Tablas.FALLA_GENERAL_TALLER));
            sb.Append(string.Format("left\tjoin {0} G on (C.mecanicoAsignado=G.idEmpleado) ", Tablas.EMPLEADO));
            sb.Append(string.Format("left\tjoin {0} H on (G.idPersona=H.idPersona) ", Tablas.PERSONA));
            sb.Append(string.Format("left\tjoin {0} I on (A.idOrdenTaller=I.idOrdenTaller) ", Tablas.ORDEN_TALLER_FINALIZADO));
            sb.Append(string.Format("left\tjoin {0} J on (I.mecanicoAsignado=J.idEmpleado) ", Tablas.EMPLEADO));
            sb.Append(string.Format("left\tjoin {0} K on (J.idPersona=K.idPersona) ", Tablas.PERSONA));
            // Derived table L groups used parts per order into one text, one line per part as
            // "quantity - code - description - $ price". For example, a quantity of 2 at a price
            // of 15.5 gives "2.00 - code - description - $ 15.50".
            sb.Append("left \tjoin (select \tA.idOrdenTaller, ");
            sb.Append("GROUP_CONCAT(CONCAT(CONVERT(FORMAT(A.cantidad, 2) USING utf8), ' - ',B.codigo,' - ', B.descripcion, ' - $ ', format(B.precio,2), CHAR(10)) separator '') as materialUtilizado, ");
            sb.Append("round(sum(A.cantidad * B.precio),2) as costo ");
            sb.Append(string.Format("from \t{0} A ", Tablas.REFACCION_EN_TALLER));
            sb.Append(string.Format("inner\tjoin {0} B on (A.idRefaccion = B.idRefaccion) ", Tablas.REFACCION));
            sb.Append("group \tby A.idOrdenTaller) L on (A.idOrdenTaller=L.idOrdenTaller) ");
            sb.Append("where 1 = 1 ");
            sb.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            if (!(estatus == EstatusOrdenTaller.TODOS))
            {
                // A single bound value sits inside in(...), so this matches one status number, and
                // the enum's integer values must equal the stored ones.
                sb.Append("and A.estatus in(@estatus) ");
            }
            if (!(tipoOrdenTaller == TipoOrdenTaller.TODOS))
            {
                // Like the status filter, this keeps only the one bound type number.
                sb.Append("and A.tipoOrden in(@tipoOrdenTaller) ");
            }
            sb.Append("order by A.idOrdenTaller,codigoFallaOrdenar,E.origen, F.codigoFalla ");

            return sb;
        }

        /// <summary>
        /// Reads one logistics report by its id together with the truck's internal code; the inner
        /// join returns nothing if the truck row is missing.
        /// </summary>
        public StringBuilder obtenerReporteLogisticaTaller()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select\tA.idReporteLogisticaTaller, A.consecutivo, A.idCamion, A.lugar, A.urlMaps, A.fallaGeneral, A.posibleFalla, A.comentarios, A.estatus, A.idChofer, A.telefono, A.cargado, A.noOrillado, A.fechaCreacion, A.usuarioCreacion, A.fechaModificacion, A.usuarioModificacion, ");
            sb.Append("B.codigoInterno ");
            sb.Append(string.Format("from {0} A ",Tablas.REPORTE_LOGISTICA_TALLER));
            sb.Append(string.Format("inner join {0} B on (A.idCamion=B.idCamion) ",Tablas.CAMION));

            sb.Append("where idReporteLogisticaTaller = @idReporteLogisticaTaller ");

            return sb;
        }

        /// <summary>
        /// Returns only active part categories, those with estatus=1.
        /// </summary>
        public StringBuilder categoriaRefaccion()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select \tidCategoriaRefaccion, descripcion, estatus ");
            sb.Append(string.Format("from {0} ",Tablas.CATEGORIA_REFACCION));
            sb.Append("where estatus=1 ");
            return sb;
        }

        /// <summary>
        /// Base select for parts with their category name. It has no where clause, so callers
        /// append one, as refacciones does. The inner join leaves out parts whose category does not
        /// exist.
        /// </summary>
        public StringBuilder select()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idRefaccion,A.codigo,A.descripcion,A.precio,A.usos,A.existencia,A.zona,A.estatus,A.idUnidadCompra,A.idProveedor, ");
            sb.Append("A.fechaCreacion,A.usuarioCreacion,A.fechaModificacion,A.usuarioModificacion,A.numeroParte,A.idCategoriaRefaccion, B.descripcion as categoria ");
            sb.Append(string.Format("from {0} A ",Tablas.REFACCION));
            sb.Append(string.Format("inner\tjoin {0} B on (A.idCategoriaRefaccion=B.idCategoriaRefaccion) ", Tablas.CATEGORIA_REFACCION));

            return sb;
        }

        /// <summary>
        /// Computes the next order id and consecutivo as one more than the current maxima. On an
        /// empty table max gives null, ifnull turns it into 0, and both values come out as 1. The
        /// values are read before guardarOrdenTaller inserts them.
        /// </summary>
        public StringBuilder siguienteOrdenTaller()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("select ifnull(max(idOrdenTaller),0)+1 as idOrdenTaller, ifnull(max(consecutivo),0)+1 as consecutivo from {0} ", Tablas.ORDEN_TALLER));
            return sb;
        }

        /// <summary>
        /// Same max-plus-one rule for logistics report numbers, starting at 1 on an empty table.
        /// </summary>
        public StringBuilder siguienteReporteLogisticaTaller()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("select ifnull(max(consecutivo),0)+1 as consecutivo from {0} ", Tablas.REPORTE_LOGISTICA_TALLER));
            return sb;
        }

        public StringBuilder guardarRefaccion(bool actualizar = false)
        {
            StringBuilder sb = new StringBuilder();

            if (actualizar)
            {
                sb.Append(string.Format("update {0} set ", Tablas.REFACCION));
                sb.Append("codigo=@codigo, ");
                sb.Append("descripcion=@descripcion, ");
                sb.Append("precio=@precio, ");
                sb.Append("usos=@usos, ");
                sb.Append("zona=@zona, ");
                sb.Append("estatus=@estatus, ");
                sb.Append("idUnidadCompra=@idUnidadCompra, ");
                sb.Append("idProveedor=@idProveedor, ");
                sb.Append("fechaModificacion=@fechaModificacion, ");
                sb.Append("usuarioModificacion=@usuarioModificacion, ");
                sb.Append("numeroParte=@numeroParte, ");
                sb.Append("idCategoriaRefaccion=@idCategoriaRefaccion ");
                sb.Append("where idRefaccion=@idRefaccion ");
            }
            else
            {
                sb.Append(string.Format("insert into {0} (codigo,descripcion,precio,usos,existencia,zona,estatus,idUnidadCompra,idProveedor,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion,numeroParte,idCategoriaRefaccion) ", Tablas.REFACCION));
                sb.Append("values (@codigo,@descripcion,@precio,@usos,@existencia,@zona,@estatus,@idUnidadCompra,@idProveedor,@fechaCreacion,@usuarioCreacion,@fechaModificacion,@usuarioModificacion,@numeroParte,@idCategoriaRefaccion) ");
            }
            return sb;
        }

        /// <summary>
        /// Extends select() with optional filters: porId keeps one part, esCombo keeps active parts
        /// only, and with both false every part is returned, always sorted by description.
        /// </summary>
        public StringBuilder refacciones(bool porId, bool esCombo = false)
        {
            StringBuilder sb = select();
            sb.Append("where 1=1 ");
            if (porId)
            {
                sb.Append("and A.idRefaccion=@idRefaccion ");
            }
            if (esCombo)
            {
                sb.Append("and A.estatus=1 ");
            }
            sb.Append("order by A.descripcion ");
            return sb;
        }

        public StringBuilder validarCodigoExistente()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("select count(*) from {0} where trim(codigo)=@codigo and idRefaccion<>@idRefaccion", Tablas.REFACCION));
            return sb;
        }

        /// <summary>
        /// Inserts one service-to-part link with its quantity.
        /// </summary>
        public StringBuilder guardarRefaccionServicio()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("insert into {0} (idServicioCamion, idRefaccion, cantidad) values (@idServicioCamion, @idRefaccion, @cantidad) ", Tablas.REFACCION_SERVICIO));
            return sb;
        }

        /// <summary>
        /// Counts links for the service and part pair; a non-zero count means
        /// actualizarCantidadServicioRefaccion has a row to update.
        /// </summary>
        public StringBuilder validarRefaccionServicio()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("select count(*) from {0} where idServicioCamion=@idServicioCamion and idRefaccion=@idRefaccion", Tablas.REFACCION_SERVICIO));
            return sb;
        }

        /// <summary>
        /// Sets the quantity on every link of the given service and part pair.
        /// </summary>
        public StringBuilder actualizarCantidadServicioRefaccion()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set cantidad=@cantidad where idServicioCamion=@idServicioCamion and idRefaccion=@idRefaccion", Tablas.REFACCION_SERVICIO));
            return sb;
        }

        /// <summary>
        /// Deletes a single link by its own id, not by the service and part pair.
        /// </summary>
        public StringBuilder eliminarServicioRefaccion()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("delete from {0} where idRefaccionServicio=@idRefaccionServicio", Tablas.REFACCION_SERVICIO));
            return sb;
        }

        /// <summary>
        /// Doubles each backslash and each single quote so the text can sit inside a single-quoted
        /// SQL literal, e.g. it's becomes it''s and a\b becomes a\\b. Null is returned as is, and
        /// both string.Format and + treat it as empty text.
        /// </summary>
        private static string escapar(string valor)
        {
            if (valor == null)
            {
                return valor;
            }
            return valor.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
