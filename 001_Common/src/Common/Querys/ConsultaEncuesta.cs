/*
 * Builds the SQL for surveys. It lists questions together with any saved answers, stores a survey
 * header and its individual answers, reads back the header, checks an answered survey's status,
 * and produces a report for each survey type. Questions live in ENCUESTA. Answers live in
 * RESPUESTA_ENCUESTA, keyed by question id, element id and type, and each element has one header
 * in ENCUESTA_ELEMENTO. The POST_VENTA and MOSTRADOR reports and validarEncuesta read
 * ENCUESTA_RESPONDIDA instead, matching its element code against REMISION_SUCURSAL. Rows written
 * by the two save methods are read back by listaPreguntas and elementoEncuesta using the same
 * element id and type.
 */
using Common.Objetos;
using Common.ValueObjects;
using System.Text;

namespace Common.Querys
{
    public class ConsultaEncuesta
    {
        public StringBuilder listaPreguntas()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select\tdistinct B.idPreguntaEncuesta, A.idEncuesta, A.consecutivo, A.pregunta, ifnull(B.idElemento,0) as idElemento, ");
            consulta.Append("B.respuesta, ifnull(B.usuario,'') as usuario, ");
            consulta.Append("ifnull(B.fecha,now()) as fecha, A.tipo,B.respuesta as contestado, A.tipoRespuesta ");
            consulta.Append(string.Format("from {0} A ", Tablas.ENCUESTA));
            consulta.Append(string.Format("left\tjoin {0} B on (A.idEncuesta=B.idPreguntaEncuesta and idElemento=@idElemento and A.tipo=B.tipo) ", Tablas.RESPUESTA_ENCUESTA));
            consulta.Append("where A.tipo=@tipo ");
            consulta.Append("order by A.consecutivo ; ");

            return consulta;
        }

        public StringBuilder guardarEncuestaElemento()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("insert into {0} (idElemento, tipoEncuesta, observaciones, nombreCliente, usuarioCreacion, fechaCreacion, usuarioModificacion, fechaModificacion) values ", Tablas.ENCUESTA_ELEMENTO));
            consulta.Append("(@idElemento, @tipoEncuesta, @observaciones, @nombreCliente, @usuario, now(), @usuario, now()) ");

            return consulta;
        }

        /// <summary>
        /// The answer's date is set by the server's now(), so only the question, element, answer,
        /// user and type are bound.
        /// </summary>
        public StringBuilder guardarRespuestaEncuesta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("insert into {0} (idPreguntaEncuesta, idElemento, respuesta, usuario, fecha, tipo) values ", Tablas.RESPUESTA_ENCUESTA));
            consulta.Append("(@idPreguntaEncuesta, @idElemento, @respuesta, @usuario, now(), @tipo) ");

            return consulta;
        }

        public StringBuilder elementoEncuesta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select\tdistinct idEncuestaElemento,idElemento,observaciones,nombreCliente,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion ");
            consulta.Append(string.Format("from {0} ", Tablas.ENCUESTA_ELEMENTO));
            consulta.Append("where idElemento=@idElemento ");
            consulta.Append("and tipoEncuesta=@tipo ");

            return consulta;
        }

        public StringBuilder reporteEncuesta(TipoEncuesta tipoEncuesta)
        {
            StringBuilder consulta = new StringBuilder();

            // Pivots the answers: grouping by client, creation time and type collapses one row per
            // answer into one row per survey. MAX(case consecutivo when n ...) then picks the
            // answer to question n, and COALESCE returns 0 when it is missing. For example, a
            // survey with answers only to questions 1 and 5 shows those two and 0 in columns 2 to
            // 4. The quoted aliases become the result's column names.
            if (tipoEncuesta == TipoEncuesta.ENTREGA)
            {
                consulta.Append("select\tA.nombreCliente as 'Cliente', DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y') as 'Fecha de aplicacion', ");
                consulta.Append("(case A.tipoEncuesta when 0 then 'ENTREGA' when 1 then 'POST_VENTA' when 2 then 'MOSTRADOR' end) as 'Tipo de Encuesta (Presencial/Post Venta)', ");
                consulta.Append("COALESCE(MAX((case  C.consecutivo when 1 then respuesta end)),0) as 'Su pedido llego a tiempo', ");
                consulta.Append("COALESCE(MAX((case  C.consecutivo when 2 then respuesta end)),0) as 'Los productos son los correctos', ");
                consulta.Append("COALESCE(MAX((case  C.consecutivo when 3 then respuesta end)),0) as 'Las cantidades son las correctas', ");
                consulta.Append("COALESCE(MAX((case  C.consecutivo when 4 then respuesta end)),0) as 'Descarga con danos', ");
                consulta.Append("COALESCE(MAX((case  C.consecutivo when 5 then respuesta end)),0) as 'Calificacion general', ");
                consulta.Append("A.observaciones as Sugerencias ");
                consulta.Append(string.Format("from \t{0} A ", Tablas.ENCUESTA_ELEMENTO));
                consulta.Append(string.Format("inner\tjoin {0} B on (A.idElemento=B.idElemento and A.tipoEncuesta = @tipoEncuesta and A.tipoEncuesta=B.tipo) ", Tablas.RESPUESTA_ENCUESTA));
                consulta.Append(string.Format("inner\tjoin encuesta C on (B.idPreguntaEncuesta=C.idEncuesta and A.tipoEncuesta=C.tipo) ", Tablas.ENCUESTA_ELEMENTO));
                consulta.Append("where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                consulta.Append("group \tby A.nombreCliente,A.fechaCreacion,A.tipoEncuesta ");
            }

            // The element code is split by position. Characters 9 to 15, cast to unsigned, must
            // equal the remission consecutivo. Characters 2 and 3, prefixed with '1000', must
            // equal sucursalOrigen, so "07" becomes "100007". Only codes starting with 'R', rows
            // with estatus 1 and tipoencuesta 1 are kept. A stored -1 rating is shown as empty
            // text, and nosRecomendarian of 1 is shown as SI, any other value as NO.
            if (tipoEncuesta == TipoEncuesta.POST_VENTA)
            {
                consulta.Append("select  B.cliente as cliente,DATE_FORMAT(A.fecha,'%d/%m/%Y') as 'Fecha de aplicacion', ");
                consulta.Append("cast(substring(A.codigoElemento,9,7) as UNSIGNED) as remision, ");
                consulta.Append("case  A.calidadDelProductoRecibido when -1 then '' else A.calidadDelProductoRecibido end as 'Calidad del producto recibido', ");
                consulta.Append("case  A.rapidezServicio when -1 then '' else A.rapidezServicio end as 'Rapidez del servicio', ");
                consulta.Append("case  A.relacionCalidadPrecio when -1 then '' else A.relacionCalidadPrecio end as 'Precios y relacion calidad_precio', ");
                consulta.Append("case  A.disponibilidadProductos when -1 then '' else A.disponibilidadProductos end as 'Disponibilidad de productos', ");
                consulta.Append("case  A.amabilidadAtencion when -1 then '' else A.amabilidadAtencion end as 'Amabilidad en la atencion (chofer / vendedor) y servicios adicionales', ");
                consulta.Append("case  A.nosRecomendarian when 1 then 'SI' else 'NO' end as 'Nos recomendarias', ");
                consulta.Append("A.comentariosGenerales as 'Comentarios generales', ");
                consulta.Append("A.usuarioCreacion as 'Atiende', ");
                consulta.Append("A.codigoElemento as elemento, ");
                consulta.Append("A.tipoencuesta ");
                consulta.Append(string.Format("from \t{0} A ", Tablas.ENCUESTA_RESPONDIDA));
                consulta.Append(string.Format("inner \tjoin {0} B on ( cast(substring(A.codigoElemento,9,7) as UNSIGNED) = B.consecutivo and concat('1000',substring(A.codigoElemento,2,2)) = B.sucursalOrigen) ", Tablas.REMISION_SUCURSAL));
                consulta.Append("where \t1=1  ");
                consulta.Append("AND \tA.tipoencuesta = 1 ");
                consulta.Append("and     DATE_FORMAT(A.fecha,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                consulta.Append("and \tA.estatus=1 ");
                consulta.Append("and \tsubstring(A.codigoElemento,1,1) = 'R' ");
                consulta.Append("and \tB.sucursalOrigen = @idSucursal ");
                // "order by 1 desc" sorts by the first column, the client name, in descending
                // order.
                consulta.Append("order \tby 1 desc; ");
                consulta.Append(" ");
            }

            // Two selects are combined with union all and wrapped in a derived table A, so the
            // final order by applies to all rows. The first select matches 'R' codes to a
            // remission to get the client name. The second takes 'T' codes with no join, labels
            // the client with fixed text, and compares the '1000'-prefixed characters 2 and 3
            // directly with @idSucursal. union all keeps duplicate rows.
            if (tipoEncuesta == TipoEncuesta.MOSTRADOR)
            {
                consulta.Append("select \t* from ( ");
                consulta.Append("select \tB.cliente as cliente, DATE_FORMAT(A.fecha,'%d/%m/%Y') as 'Fecha de aplicacion', ");
                consulta.Append("case  A.imagenNegocio when -1 then '' else A.imagenNegocio end as 'Imagen del negocio', ");
                consulta.Append("case  A.precios when -1 then '' else A.precios end as 'Precios', ");
                consulta.Append("case  A.amabilidadAtencion when -1 then '' else A.amabilidadAtencion end as 'Amabilidad en la atencion', ");
                consulta.Append("case  A.rapidezAtencion when -1 then '' else A.rapidezAtencion end as 'Rapidez en la atencion', ");
                consulta.Append("case  A.variedadProductos when -1 then '' else A.variedadProductos end as 'Variedad de productos / Servicios adicionales', ");
                consulta.Append("case  A.productosEncontrados when 1 then 'SI' else 'NO' end as 'Encontro todos los productos que buscaba', ");
                consulta.Append("A.comoConocio as 'Como conocio el Punto de Venta', A.comentariosGenerales as 'Comentarios generales', ");
                consulta.Append("A.usuarioCreacion as 'Atiende', ");
                consulta.Append("A.codigoElemento as elemento, ");
                consulta.Append("A.tipoencuesta ");
                consulta.Append(string.Format("from \t{0} A ", Tablas.ENCUESTA_RESPONDIDA));
                consulta.Append(string.Format("inner \tjoin {0} B on (cast(substring(A.codigoElemento,9,7) as UNSIGNED) = B.consecutivo and concat('1000',substring(A.codigoElemento,2,2)) = B.sucursalOrigen) ", Tablas.REMISION_SUCURSAL));
                consulta.Append("where \t1=1  ");
                consulta.Append("AND \tA.tipoencuesta = 0 ");
                consulta.Append("and     DATE_FORMAT(A.fecha,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                consulta.Append("and \tA.estatus=1 ");
                consulta.Append("and \tsubstring(A.codigoElemento,1,1) = 'R' ");
                consulta.Append("and \tB.sucursalOrigen = @idSucursal ");
                consulta.Append("union \tall ");
                consulta.Append("select \t'CLIENTE VENTANILLA' as cliente,DATE_FORMAT(A.fecha,'%d/%m/%Y') as 'Fecha de aplicacion', ");
                consulta.Append("case  A.imagenNegocio when -1 then '' else A.imagenNegocio end as 'Imagen del negocio', ");
                consulta.Append("case  A.precios when -1 then '' else A.precios end as 'Precios', ");
                consulta.Append("case  A.amabilidadAtencion when -1 then '' else A.amabilidadAtencion end as 'Amabilidad en la atencion', ");
                consulta.Append("case  A.rapidezAtencion when -1 then '' else A.rapidezAtencion end as 'Rapidez en la atencion', ");
                consulta.Append("case  A.variedadProductos when -1 then '' else A.variedadProductos end as 'Variedad de productos / Servicios adicionales', ");
                consulta.Append("case  A.productosEncontrados when 1 then 'SI' else 'NO' end as 'Encontro todos los productos que buscaba', ");
                consulta.Append("A.comoConocio as 'Como conocio el Punto de Venta', A.comentariosGenerales as 'Comentarios generales', ");
                consulta.Append("A.usuarioCreacion as 'Atiende', ");
                consulta.Append("A.codigoElemento as elemento, ");
                consulta.Append("A.tipoencuesta ");
                consulta.Append(string.Format("from \t{0} A ", Tablas.ENCUESTA_RESPONDIDA));
                consulta.Append("where \t1=1  ");
                consulta.Append("AND \tA.tipoencuesta = 0 ");
                consulta.Append("and     DATE_FORMAT(A.fecha,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                consulta.Append("and \tA.estatus=1 ");
                consulta.Append("and \tsubstring(A.codigoElemento,1,1) = 'T' ");
                consulta.Append("and \tconcat('1000',substring(A.codigoElemento,2,2)) = @idSucursal) A ");
                // "order by 2" sorts by the second column, the day/month/year text of the
                // application date, in descending order.
                consulta.Append("order \tby 2 desc " );
            }

            return consulta;
        }

        /// <summary>
        /// Returns the estatus recorded for an answered survey matching the element code and type.
        /// No row comes back when none is recorded.
        /// </summary>
        public StringBuilder validarEncuesta()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select estatus ");
            consulta.Append(string.Format("from {0} ", Tablas.ENCUESTA_RESPONDIDA));
            consulta.Append("where codigoElemento=@codigoElemento ");
            consulta.Append("and tipoEncuesta=@tipoEncuesta ");

            return consulta;
        }
    }
}
