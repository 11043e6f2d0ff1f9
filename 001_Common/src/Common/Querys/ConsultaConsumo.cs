/*
 * Builds MySQL text for employee consumptions, their product lines and their movements.
 * listadoConsumos assembles a filtered list from several optional flags. update assembles a SET
 * list whose columns depend on the target status, and productosConsumo picks between two product
 * sources by concept code. Concept codes and status numbers are written into the text itself, and
 * every other value stays an @ parameter the caller must bind.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaConsumo
    {
        public StringBuilder listadoConsumos(long idConsumo, long idEmpleado, long idSucursal, int consecutivo = 0,bool esProcesarNomina = false,bool mostrarTerminados = false,List<UsuarioConcepto> conceptos = null)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select	A.idConsumo, A.consecutivo, A.idEmpleado,A.codigoConcepto, concat(A.codigoConcepto,'-',D.descripcion) as conceptoStr, trim(concat(C.nombre, ' ',C.apellidoPaterno, ' ',C.apellidoMaterno)) as empleadoStr, A.fechaConsumo, A.fechaInicio, A.fechaFin, A.monto, A.montoDescuento, A.montoRestante, ");
            query.Append("A.tipoDescuento, A.periodoSemanas, A.periodoActual, A.idSucursal, A.autoriza, A.comentarios, A.estatus, A.usuarioCreacion, A.fechaCreacion, ");
            query.Append("A.fechaModificacion, A.usuarioModificacion,E.abreviatura, A.idEntidad, B.codigo,A.usuarioCorte ");
            query.Append(string.Format("from {0} A ", Tablas.CONSUMO));
            query.Append(string.Format("inner	join {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            query.Append(string.Format("inner	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            query.Append(string.Format("inner	join {0} D on (A.codigoConcepto=D.codigoConcepto) ", Tablas.NOMINA_CONCEPTO));
            query.Append(string.Format("inner	join {0} E on (A.idSucursal=E.idSucursal) ", Tablas.SUCURSAL));
            query.Append("where 1=1 ");
            if (idSucursal > 0)
            {
                query.Append("and A.idSucursal=@idSucursal ");
            }

            if (conceptos != null && conceptos.Count() > 0)
            {
                // Codes are inlined as quoted literals with backslashes and single quotes doubled,
                // and a null code becomes an empty literal. Two concepts with codes 008 and 014
                // yield in ('008','014').
                string items = string.Join(",", conceptos.Select(x => "'" + (x.codigoConcepto ?? "").Replace("\\", "\\\\").Replace("'", "''") + "'").ToList());
                query.Append("and A.codigoConcepto in ("+ items +") ");
            }
            
            if (esProcesarNomina)
            {
                // Both sides are cut to a yyyy-mm-dd string, so only consumptions whose
                // start-to-end range contains that day, both bounds included, pass; the time of
                // day is ignored.
                query.Append("and DATE_FORMAT(@fechaInicio,'%Y-%m-%d') between DATE_FORMAT(A.fechaInicio,'%Y-%m-%d') and DATE_FORMAT(A.fechaFin,'%Y-%m-%d') ");
            }

            if (idEmpleado > 0)
            {

                if (idConsumo == 0)
                {
                    if (consecutivo == 0)
                    {
                        query.Append("and A.idEmpleado=@idEmpleado ");
                    }
                    else
                    {
                        query.Append("and A.consecutivo=@consecutivo ");
                    }
                    
                }
                else
                {
                    query.Append("and A.idConsumo=@idConsumo ");
                }
            }
            else
            {
                // Without an employee the list keeps PAGADO, SOLICITUD, CANCELADO and APROBADO
                // consumptions, and mostrarTerminados also lets TERMINADO through. The numbers
                // written into the SQL are the EstatusPrestamo enum values.
                if(mostrarTerminados)
                    query.Append(string.Format("and A.estatus in ({0},{1},{2},{3},{4}) ",((int)EstatusPrestamo.PAGADO),((int)EstatusPrestamo.SOLICITUD),((int)EstatusPrestamo.CANCELADO),(int)EstatusPrestamo.APROBADO, ((int)EstatusPrestamo.TERMINADO)));
                else
                    query.Append(string.Format("and A.estatus in ({0},{1},{2},{3}) ", ((int)EstatusPrestamo.PAGADO), ((int)EstatusPrestamo.SOLICITUD), ((int)EstatusPrestamo.CANCELADO), (int)EstatusPrestamo.APROBADO)); 
            }

            query.Append("order by A.idConsumo desc ");

            return query;
        }

        public StringBuilder insertar()
        {
            StringBuilder query = new StringBuilder("");
            query.Append(string.Format("insert into {0} (idConsumo, consecutivo, idEmpleado,codigoConcepto, fechaConsumo, fechaInicio, fechaFin, monto, montoDescuento, montoRestante, tipoDescuento, periodoSemanas, periodoActual, idSucursal, autoriza, comentarios, estatus, usuarioCreacion, fechaCreacion, fechaModificacion, usuarioModificacion,idEntidad,usuarioCorte)", Tablas.CONSUMO));
            query.Append(" values (@idConsumo,@consecutivo,@idEmpleado,@codigoConcepto,@fechaConsumo,@fechaInicio,@fechaFin,@monto,@montoDescuento,@montoRestante,@tipoDescuento,@periodoSemanas,@periodoActual,@idSucursal,@autoriza,@comentarios,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion,@idEntidad,@usuarioCorte)");
            return query;
        }


        /// <summary>
        /// Every optional assignment ends with a comma and fechaModificacion is always appended
        /// after them, so the SET list stays valid whichever branch runs. With
        /// soloActualizarEstatus true, only status and audit columns change and estatusConsumo is
        /// ignored.
        /// </summary>
        public StringBuilder update(EstatusPrestamo estatusConsumo,bool soloActualizarEstatus)
        {
            StringBuilder query= new StringBuilder("");
            query.Append(string.Format("update {0} ",Tablas.CONSUMO));
            query.Append("set estatus = @estatus, ");

            if (!soloActualizarEstatus)
            {
                query.Append("fechaInicio = @fechaInicio, ");
                query.Append("fechaFin = @fechaFin, ");
                query.Append("monto = @monto, ");
                query.Append("montoDescuento = @montoDescuento, ");
                query.Append("tipoDescuento = @tipoDescuento, ");
                query.Append("periodoSemanas = @periodoSemanas, ");
                query.Append("autoriza = @autoriza, ");
                
                query.Append("comentarios = @comentarios, ");

                // SOLICITUD may still move its consumption date. APROBADO resets montoRestante
                // from monto; MySQL applies single-table UPDATE assignments left to right, so it
                // takes the @monto set earlier in this same statement. Moving that assignment
                // before monto would copy the old amount instead.
                if (estatusConsumo == EstatusPrestamo.SOLICITUD)
                    query.Append("fechaConsumo = @fechaConsumo, ");
                else if (estatusConsumo == EstatusPrestamo.APROBADO)
                    query.Append("montoRestante = monto, ");
            }
            query.Append("fechaModificacion = @fechaModificacion, ");
            query.Append("usuarioModificacion = @usuarioModificacion ");

            query.Append("where idConsumo = @idConsumo ");

            return query;
        }

        /// <summary>
        /// Concept 008 reads lines against the product table. 014 and 026 read against the uniform
        /// table, aliasing codigo, idProducto and a constant 1 so both shapes expose the same
        /// columns, with codigoProducto taken from the uniform's linked product or NULL. Any other
        /// code returns an empty builder, and a null code throws on Equals.
        /// </summary>
        public StringBuilder productosConsumo(string codigoConcepto)
        {
            StringBuilder query = new StringBuilder();

            if (codigoConcepto.Equals("008"))
            {
                query.Append("select	A.idProductoConsumo,A.idConsumo,A.idProducto,A.cantidad,A.precio, ");
                query.Append("A.importe,B.codigoInterno,B.descripcion,B.productoReferencia,B.cantidadVenta, A.codigoConcepto, '' as codigoProducto ");
                query.Append(string.Format("from	{0} A ", Tablas.CONSUMO_PRODUCTOS));
                query.Append(string.Format("inner	join {0} B on (A.idProducto=B.idProducto) ", Tablas.PRODUCTO));
                query.Append("where 1=1 ");
                query.Append("and A.idConsumo=@idConsumo ");
            }
            else if (codigoConcepto.Equals("014") || codigoConcepto.Equals("026"))
            {
                query.Append("select	A.idProductoConsumo,A.idConsumo,A.idProducto,A.cantidad,A.precio, ");
                query.Append("A.importe,B.codigo as codigoInterno,B.descripcion,B.idProducto as productoReferencia, 1 as cantidadVenta, A.codigoConcepto, C.codigoInterno as codigoProducto ");
                query.Append(string.Format("from	{0} A ", Tablas.CONSUMO_PRODUCTOS));
                query.Append(string.Format("inner	join {0} B on (A.idProducto=B.idUniforme) ", Tablas.UNIFORME));
                query.Append(string.Format("left	join {0} C on (B.idProducto=C.idProducto) ", Tablas.PRODUCTO));
                query.Append("where 1=1 ");
                query.Append("and A.idConsumo=@idConsumo ");
            }

                return query;
        }

        public StringBuilder insertarMovimientoConsumo()
        {
            StringBuilder query = new StringBuilder("");
            // idMovimientoConsumo is supplied by the caller as a parameter, like every other
            // column here.
            query.Append(string.Format("insert into {0} (idMovimientoConsumo,idConsumo,montoInicial,montoCobrar,montoFinal,periodoInicial,periodoFinal,fechaInicial,fechaFinal,descripcion,estatus,usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion)", Tablas.CONSUMO_MOVIMIENTOS));
            query.Append(" values (@idMovimientoConsumo,@idConsumo,@montoInicial,@montoCobrar,@montoFinal,@periodoInicial,@periodoFinal,@fechaInicial,@fechaFinal,@descripcion,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion)");
            return query;
        }

        public StringBuilder actualizarMovimiento()
        {
            StringBuilder query = new StringBuilder("");
            query.Append(string.Format("update {0} set ",Tablas.CONSUMO_MOVIMIENTOS));
            query.Append("montoCobrar=@montoCobrar,  ");
            query.Append("montoFinal=@montoFinal  ");
            // The where clause needs both keys, so a movement id paired with a different
            // consumption id updates nothing.
            query.Append("where idMovimientoConsumo=@idMovimientoConsumo ");
            query.Append("and idConsumo=@idConsumo ");
            return query;
        }
    }
}
