/*
 * Builds the MySQL text for payroll periods (nómina), payroll movements and their concepts,
 * savings plans (ahorro) with their detail rows, and the concepts assigned to a user. Each method
 * returns a new StringBuilder and touches no database; the caller executes it and binds the @
 * parameters that the chosen branch emits, so a different flag or id value changes which
 * parameters are needed. Most filters hang off a leading 'where 1=1' so optional conditions can be
 * appended as 'and ...' clauses in any combination. The class keeps no state, so its methods can
 * be called in any order.
 */
using Common.Entities;
using Common.Objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Querys
{
	public class ConsultaNomina
	{
        /// <summary>
        /// Builds the concept catalogue query: quitarPercepciones drops a fixed list of four codes,
        /// and a non-empty conceptos list narrows the result further to the codes that list
        /// carries, written into the SQL as literals rather than parameters.
        /// </summary>
        public StringBuilder listaConceptosNomina(bool quitarPercepciones, List<UsuarioConcepto> conceptos)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append(string.Format("select idConceptoNomina,codigoConcepto,descripcion,descuentoSemanal,modo,estatus from {0} ", Tablas.NOMINA_CONCEPTO));
            resultado.Append("where 1=1 ");
            if (quitarPercepciones)
            {
                resultado.Append("and codigoConcepto not in ('001','002','003','023') ");
            }

            if(conceptos != null && conceptos.Count() > 0)
            {
                // Only non-empty codes made entirely of the digits 0 to 9 are kept, so nothing but
                // digits and commas reaches the SQL text; for example codes '004', 'A1', null and
                // '010' produce the text 004,010.
                string conceptosCadena = string.Join(",", conceptos.Select(x => x.codigoConcepto).Where(c => !string.IsNullOrEmpty(c) && c.All(ch => ch >= '0' && ch <= '9')).ToList());
                resultado.Append("and codigoConcepto in (" + conceptosCadena + ") ");
            }

            return resultado;
        }

        public StringBuilder nominaPorFechaId(long idNomina)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select idNomina,semana,fechaInicio,fechaFin,idSucursal,estatus,usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion,fechaBase,ifnull(identificador,0) as identificador ");
            resultado.Append(string.Format("from {0} ", Tablas.NOMINA));
            resultado.Append("where 1=1 ");

            if(idNomina == 0)
            {
                // Formatting both sides as yyyy-mm-dd text drops the time of day, so the range is
                // inclusive by calendar day: a fechaFin stored at 00:00 of some day still contains
                // an @fechaPeriodo at 18:00 of that same day.
                resultado.Append("and DATE_FORMAT(@fechaPeriodo,'%Y-%m-%d') between DATE_FORMAT(fechaInicio,'%Y-%m-%d') and DATE_FORMAT(fechaFIn,'%Y-%m-%d') ");
                resultado.Append("and idSucursal=@idSucursal ");
            } else
            {
                resultado.Append("and idNomina=@idNomina ");
            }
            return resultado;

        }


        /// <summary>
        /// The key idMovimientoNomina is one of the bound parameters, so the caller supplies it;
        /// every column in the list must have its parameter bound.
        /// </summary>
        public StringBuilder altaMovimientoNomina()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("insert into {0} (idMovimientoNomina,idNomina,idEmpleado,codigoConcepto,fechaMovimiento,monto,referencia,periodoSemanas,comentarios,codigoModelo,idModelo,ventanaMovimientos,usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion) ", Tablas.NOMINA_MOVIMIENTO));
            resultado.Append("values ");
            resultado.Append("(@idMovimientoNomina,@idNomina,@idEmpleado,@codigoConcepto,@fechaMovimiento,@monto,@referencia,@periodoSemanas,@comentarios,@codigoModelo,@idModelo,@ventanaMovimientos,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion) ");
            return resultado;
        }

        /// <summary>
        /// Lists the movements of one period with the concept description and modo taken from the
        /// concept table. An idEmpleado of 0 or less lists every employee. When verPercepciones is
        /// false, three codes are hidden; this list has one code fewer than the one
        /// listaConceptosNomina removes.
        /// </summary>
        public StringBuilder movimientosNominaEmpleado(long idEmpleado, bool verPercepciones)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select	A.idMovimientoNomina,A.idNomina,A.idEmpleado,A.codigoConcepto, C.descripcion as descripcionConcepto,A.fechaMovimiento, ");
            resultado.Append("A.monto,A.referencia,A.periodoSemanas,A.comentarios,A.usuarioCreacion,A.fechaCreacion, ");
            resultado.Append("A.fechaModificacion,A.usuarioModificacion, C.modo, A.ventanaMovimientos ");
            resultado.Append(string.Format("from 	{0} A ", Tablas.NOMINA_MOVIMIENTO));
            resultado.Append(string.Format("inner	join {0} B on (A.idNomina=B.idNomina) ", Tablas.NOMINA));
            resultado.Append(string.Format("inner	join {0} C on (A.codigoConcepto=C.codigoConcepto) ", Tablas.NOMINA_CONCEPTO));
            resultado.Append("where 1=1 ");
            resultado.Append("and A.idNomina=@idNomina ");
            if(idEmpleado > 0)
            {
                resultado.Append("and A.idEmpleado=@idEmpleado ");
            }
            if(!verPercepciones)
            {
                resultado.Append("and C.codigoConcepto not in ('001','002','003') ");
            }
            resultado.Append("order by A.codigoConcepto ");
            return resultado;
        }

        public StringBuilder listaNomina(long idSucursal, bool esDescargar)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select	A.idNomina, A.semana, A.fechaInicio, A.fechaFin, A.idSucursal, A.estatus, A.usuarioCreacion, ");
            resultado.Append("A.fechaCreacion, A.fechaModificacion, A.usuarioModificacion, ");
            resultado.Append("B.descripcion as sucursalStr, A.fechaBase,ifnull(A.identificador,0) as identificador ");
            resultado.Append(string.Format("from 	{0} A ", Tablas.NOMINA));
            resultado.Append(string.Format(" inner	join sucursal B on (A.idSucursal = B.idSucursal) ", Tablas.SUCURSAL));
            resultado.Append("where 1=1 ");
            if (esDescargar)
            {
                resultado.Append("and A.idSucursal not in (@idSucursal) ");
                resultado.Append("and A.identificador=@identificador ");
            }
            else
            {
                if (idSucursal > 0)
                {
                    resultado.Append("and A.idSucursal=@idSucursal ");
                }
                // left(identificador,4) takes the first four characters of identificador, so for
                // example 12345678 is compared with @anio as '1234'.
                resultado.Append("and left(A.identificador,4)=@anio ");
            }
            resultado.Append("order by A.idNomina, A.semana ");
            return resultado;
        }

        public StringBuilder semanasNomina()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select idNomina,semana ");
            resultado.Append(string.Format("from 	{0} ", Tablas.NOMINA));
            resultado.Append("where idSucursal=@idSucursal ");
            resultado.Append("and left(identificador,4)=@anio ");
            resultado.Append("order by idNomina,semana ");
            return resultado;
        }

        /// <summary>
        /// Builds a grid-ready list of one period's movements. The aliases containing spaces become
        /// the column headers, and the employee code and full name come from the employee and
        /// person tables.
        /// </summary>
        public StringBuilder tablaMovimientosNomina(long idEmpleado)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	B.codigo, concat(C.nombre,' ',C.apellidoPaterno,' ', C.apellidoMaterno) as empleado, A.codigoConcepto as 'Codigo Concepto', ");
            // Amounts are signed by the concept's modo: with monto 150, a modo of 0 yields -150
            // and any other modo yields 150.
            resultado.Append("D.descripcion as 'Descripcion concepto', A.comentarios as Comentarios, (case D.modo when 0 then (A.monto * -1) else A.monto end ) as 'Monto Concepto', D.modo, A.idEmpleado, B.estatus ");
            resultado.Append(string.Format("from 	{0} A ", Tablas.NOMINA_MOVIMIENTO));
            resultado.Append(string.Format("inner	join {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            resultado.Append(string.Format("inner	join {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            resultado.Append(string.Format("inner	join {0} D on (A.codigoConcepto=D.codigoConcepto) ", Tablas.NOMINA_CONCEPTO));
            resultado.Append("where 1 = 1 ");
            resultado.Append("and A.idNomina=@idNomina ");
            if(idEmpleado > 0)
            {
                resultado.Append("and A.idEmpleado=@idEmpleado ");
            }
            // 'order by 2' sorts by the second selected column, the concatenated employee name.
            // Within each employee, rows with a higher modo come first, then rows are ordered by
            // concept code.
            resultado.Append("order 	by 2 asc, modo desc,A.codigoConcepto asc ");
            return resultado;
        }

        public StringBuilder validarEmpledosInactivosEnMovimientos()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select distinct A.idEmpleado ");
            resultado.Append(string.Format("from 	{0} A ", Tablas.NOMINA_MOVIMIENTO));
            resultado.Append(string.Format("inner	join {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            resultado.Append("where 1 = 1 ");
            resultado.Append("and A.idNomina=@idNomina ");
            resultado.Append("and B.estatus=0 ");
            return resultado;
        }

        /// <summary>
        /// An idEmpleado above 0 adds an ownership check, so a movement id belonging to another
        /// employee returns no rows.
        /// </summary>
        public StringBuilder movimientosNominaPorIds(long idMovimientoNomina, long idEmpleado)
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append("select	A.idMovimientoNomina,A.idNomina,A.idEmpleado,A.codigoConcepto,A.fechaMovimiento, ");
            resultado.Append("A.monto,A.referencia,A.periodoSemanas,A.comentarios,A.usuarioCreacion,A.fechaCreacion, ");
            resultado.Append("A.fechaModificacion,A.usuarioModificacion ");
            resultado.Append(string.Format("from 	{0} A ", Tablas.NOMINA_MOVIMIENTO));
            resultado.Append("where 1=1 ");
            resultado.Append("and A.idMovimientoNomina=@idMovimientoNomina ");
            if(idEmpleado > 0)
            {
                resultado.Append("and A.idEmpleado=@idEmpleado ");
            }
            return resultado;
        }

        /// <summary>
        /// Returns only the two fixed concept codes listed in the filter below.
        /// </summary>
        public StringBuilder listaConceptosVacaciones()
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append(string.Format("select idConceptoNomina,codigoConcepto,descripcion,descuentoSemanal,modo,estatus from {0} ", Tablas.NOMINA_CONCEPTO));
            resultado.Append("where 1=1 ");
            resultado.Append("and codigoConcepto in ('015','016') ");

            return resultado;
        }

        public StringBuilder modificarMovimientoNomina()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("update {0} set monto=@monto ", Tablas.NOMINA_MOVIMIENTO));
            resultado.Append("where idMovimientoNomina=@idMovimientoNomina ");
            resultado.Append("and idNomina=@idNomina ");
            resultado.Append("and idEmpleado=@idEmpleado ");
            return resultado;
        }

        /// <summary>
        /// Inserts one savings row with its key, idAhorro, bound by the caller, like every other
        /// column in the list.
        /// </summary>
        public StringBuilder guardaAhorro()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("insert into {0} (idAhorro,idEmpleado,fechaInicio,fechaUltimoMovimiento,montoAhorro,montoAhorrado,inicioOmision,finOmision,idSucursal,autoriza,comentarios,estatus,usuarioCreacion,fechaCreacion,fechaModificacion,usuarioModificacion) ", Tablas.AHORRO));
            resultado.Append("values ");
            resultado.Append("(@idAhorro,@idEmpleado,@fechaInicio,@fechaUltimoMovimiento,@montoAhorro,@montoAhorrado,@inicioOmision,@finOmision,@idSucursal,@autoriza,@comentarios,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion) ");
            return resultado;
        }

        /// <summary>
        /// Every column listed below is overwritten on each call, so all of its parameters must be
        /// bound even when only estatus changes.
        /// </summary>
        public StringBuilder actualizarAhorro(bool actualizarSoloEstatus)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append(string.Format("update {0} set ", Tablas.AHORRO));
            resultado.Append("estatus=@estatus ");
            resultado.Append(",fechaModificacion=@fechaModificacion ");
            resultado.Append(",usuarioModificacion=@usuarioModificacion ");
            resultado.Append(",montoAhorrado=@montoAhorrado ");
            resultado.Append(",montoAhorro=@montoAhorro ");
            resultado.Append(",autoriza=@autoriza ");
            resultado.Append(",comentarios=@comentarios ");
            resultado.Append(",inicioOmision=@inicioOmision ");
            resultado.Append(",finOmision=@finOmision ");
            resultado.Append("where idAhorro=@idAhorro ");

            return resultado;
        }

        /// <summary>
        /// Returns savings rows with the employee's name, code, sueldo and ajuste. A positive
        /// idAhorro takes precedence and ignores the other two filters. Otherwise, employee and
        /// branch filters apply only when they are positive, so all three at 0 returns every
        /// savings row.
        /// </summary>
        public StringBuilder buscarAhorros(long idEmpleado, long idSucursal, long idAhorro)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select	A.idAhorro, A.idEmpleado, concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as empleadoStr, ");
            resultado.Append("A.fechaInicio,A.fechaUltimoMovimiento, A.montoAhorro, A.montoAhorrado,A.inicioOmision,A.finOmision,A.idSucursal,A.autoriza,A.comentarios, A.estatus, ");
            resultado.Append("A.usuarioCreacion,A.fechaCreacion,A.fechaModificacion,A.usuarioModificacion, B.codigo, B.sueldo, B.ajuste ");
            resultado.Append(string.Format("from {0} A ", Tablas.AHORRO));
            resultado.Append(string.Format("inner	join {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            resultado.Append(string.Format("inner	join persona C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));
            resultado.Append("where 1=1 ");

            if(idAhorro > 0)
            {
                resultado.Append("and A.idAhorro = @idAhorro ");
            } else
            {
                if(idEmpleado > 0)
                {
                    resultado.Append("and A.idEmpleado = @idEmpleado ");
                }

                if(idSucursal > 0)
                {
                    resultado.Append("and A.idSucursal = @idSucursal ");
                }
            }

            return resultado;
        }

        /// <summary>
        /// Records one savings detail row that links the savings plan, the payroll period and the
        /// payroll movement, with its key bound by the caller.
        /// </summary>
        public StringBuilder guardarDetalleAhorro()
        {
            StringBuilder resultado = new StringBuilder();
            resultado.Append(string.Format("insert into {0} (idDetalleAhorro,idAhorro,montoInicial,montoAhorro,montoFinal,idNomina,usuarioCreacion,fechaCreacion,comentarios,idMovimientoNomina) ", Tablas.DETALLE_AHORRO));
            resultado.Append("values ");
            resultado.Append("(@idDetalleAhorro,@idAhorro,@montoInicial,@montoAhorro,@montoFinal,@idNomina,@usuarioCreacion,@fechaCreacion,@comentarios,@idMovimientoNomina) ");
            return resultado;
        }

        public StringBuilder obtenerDetalleAhorro(bool soloNomina)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select idDetalleAhorro,idAhorro,montoInicial,montoAhorro,montoFinal,idNomina,usuarioCreacion,fechaCreacion,comentarios ");
            resultado.Append(string.Format("from {0} ", Tablas.DETALLE_AHORRO));
            resultado.Append("where 1 = 1 ");
            resultado.Append("and idAhorro=@idAhorro ");
            if(soloNomina)
            {
                resultado.Append("and idNomina=@idNomina ");
            }
            resultado.Append("order by idNomina,idMovimientoNomina ");

            return resultado;
        }

        public StringBuilder conceptosUsuario()
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("select id, usuario, codigoConcepto ");
            resultado.Append(string.Format("from {0} ", Tablas.USUARIO_CONCEPTO));
            resultado.Append("where usuario=@usuario ");

            return resultado;
        }


    }
}
