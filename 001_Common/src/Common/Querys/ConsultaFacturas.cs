/*
 * Builds MySQL statement text for invoicing: checking whether an element already has a stamped
 * document, reading invoice sections and their products, reading settings, checking payment
 * methods, and writing invoice-control records. Each method returns a new StringBuilder and shares
 * no state with the others, so the methods can be called in any order. Most statements use named
 * parameters such as @idElemento, which the caller binds. Some embed values directly instead:
 * numeric ids, a {0} placeholder, ids parsed from strings, or escaped text. Several queries join
 * the document table with the invoice-element table, so an element grouped into a consolidated
 * invoice resolves to the consolidated document's serie, folio and timbrado.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Common.Entities;
using Common.Objetos;

namespace Common.Querys
{
    public class ConsultaFacturas
    {
        /// <summary>
        /// Returns one row per match in either of two ways. The element's own document row is
        /// marked consolidado 0 and reports its own idElemento as idElementoConsolidado. A row
        /// reached through the invoice-element table is marked consolidado 1 and reports the
        /// consolidated document's serie, folio and timbrado. Because the branches are joined with
        /// union all, an element can produce rows from both.
        /// </summary>
        public StringBuilder validarElementoExistenteTimbrado()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select idElemento, serie, folio, timbrado, 0 as consolidado, idElemento as idElementoConsolidado ");
            query.Append("from " + Objetos.Tablas.CONTPAQI_DOCUMENTO + " ");
            query.Append("where idElemento=@idElemento ");
            query.Append("and elemento=@tipoElemento ");
            query.Append("union all ");
            query.Append("select A.idElemento, B.serie, B.folio, B.timbrado, 1 as consolidado, A.idElementoConsolidado ");
            query.Append("from " + Objetos.Tablas.CFDI_ELEMENTO_FACTURA + " A ");
            // The consolidated document is found by matching its idElemento to the member row's
            // idElementoConsolidado, restricted to rows whose elemento column is -1.
            query.Append("inner join " + Objetos.Tablas.CONTPAQI_DOCUMENTO + " B on (A.idElementoConsolidado=B.idElemento and elemento=-1) ");
            query.Append("where A.idElemento=@idElemento ");
            query.Append("and A.tipoElemento=@tipoElemento ");

            return query;
        }

        public StringBuilder obtenerElementosFactura()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select idElementoFactura, idElementoConsolidado, idElemento, fechaElemento, tipoElemento, esPrincipal ");
            query.Append("from " + Objetos.Tablas.CFDI_ELEMENTO_FACTURA + " ");
            // The literal {0} is a format placeholder, not a SQL parameter, so it must be replaced
            // with an id before the text can run.
            query.Append("where idElementoConsolidado={0} ");

            return query;
        }

        public StringBuilder obtenerSeccionesFactura(long idElemento)
        {
            StringBuilder query = new StringBuilder();

            query.Append("select idSeccionFactura, elemento, idElemento, numeroSeccion, serie, folio, monto, idDocumentoContpaq, timbrado, fechaCreacion, usuarioCreacion ");
            query.Append("from " + Objetos.Tablas.CFDI_SECCION_FACTURA + " ");
            // The long id is concatenated as digits, so this query has no parameter to bind.
            query.Append("where idElemento=" + idElemento + " ");

            return query;
        }

        public StringBuilder obtenerProductosSeccionesFactura(long idSeccionFactura)
        {
            StringBuilder query = new StringBuilder();

            query.Append("select A.idProductoSeccionFactura, A.idSeccionFactura, A.idProducto, A.cantidad, A.precio, A.iva, A.total, A.numeroSeccion, ");
            query.Append("B.codigoInterno,B.descripcion,B.productoReferencia,B.cantidadVenta, 1 as considerar ");
            query.Append("from " + Objetos.Tablas.CFDI_PRODUCTO_SECCION_FACTURA + " A ");
            query.Append("inner join " + Objetos.Tablas.PRODUCTO + " B on (A.idProducto=B.idProducto) ");
            // The constant "1 as considerar" column is returned with every product row.
            query.Append("where A.idSeccionFactura=" + idSeccionFactura + " ");

            return query;
        }

        /// <summary>
        /// The left join produces one row per member element of a consolidated document, with the
        /// member's id, date and type replacing the document's. A document with no members keeps
        /// its own values through ifnull.
        /// </summary>
        public StringBuilder comprobanteElementoReporte()
        {
            StringBuilder query = new StringBuilder();

            query.Append("select 	* from ( ");
            query.Append("select	A.idDocumentoContpaqi, ifnull(B.idElemento,A.idElemento) as idElemento, ");
            // fechaElemento comes back as 'YYYY-MM-DD' text rather than a datetime.
            query.Append("DATE_FORMAT(ifnull(B.fechaElemento,A.fechaElemento),'%Y-%m-%d') as fechaElemento, A.timbrado, ");
            // A document-level correoGenerico takes precedence over the fiscal-data email. The
            // '*#*' separators are turned into ';', so "a@x*#*b@y" becomes "a@x;b@y".
            query.Append("A.serie,A.folio,A.rutaDocumentos,A.numeroSeccion,A.monto, ifnull(B.tipoElemento,A.elemento) as elemento,C.idCliente,replace(ifnull(A.correoGenerico,C.correo),'*#*',';') as correo ");
            query.Append("from " + Objetos.Tablas.CONTPAQI_DOCUMENTO + " A ");
            query.Append("left	join " + Objetos.Tablas.CFDI_ELEMENTO_FACTURA + " B on (A.idElemento=B.idElementoConsolidado) ");
            query.Append("inner	join " + Objetos.Tablas.DATOS_FISCALES + " C on (A.idDatosFiscales=C.idDatosFiscales) ");
            // The filters sit outside the derived table, so @idElemento is compared with the
            // resolved id. It therefore matches either a member element or a document without
            // members. Only rows with timbrado=1 are returned.
            query.Append(")A ");
            query.Append("where 	A.idElemento=@idElemento ");
            query.Append("and 	A.elemento=@elemento ");
            query.Append("and 	A.timbrado=1 ");

            return query;
        }

        /// <summary>
        /// When esConsolidado is true, it matches on the document's own idElemento and elemento,
        /// exposed as idElementoConsolidado and tipoElemento. Otherwise it matches on the resolved
        /// member-or-document id and type. No timbrado filter is applied.
        /// </summary>
        public StringBuilder validarExistenciaFactura(bool esConsolidado)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select 	* from	( ");
            query.Append("select	A.idDocumentoContpaqi, ifnull(B.idElemento,A.idElemento) as idElemento,A.timbrado, A.serie,A.folio,ifnull(B.tipoElemento,A.elemento) as elemento, ");
            query.Append("A.codigoConcepto,A.elemento as tipoElemento, A.idElemento as idElementoConsolidado ");
            query.Append("from 	" + Objetos.Tablas.CONTPAQI_DOCUMENTO + " A ");
            query.Append("left	join " + Objetos.Tablas.CFDI_ELEMENTO_FACTURA + " B on (A.idElemento=B.idElementoConsolidado) ");
            query.Append(") A ");
            // The "1=1" lets each branch below start its conditions with "and".
            query.Append("where 1=1 ");
            if(esConsolidado)
            {
                query.Append("and A.idElementoConsolidado=@idElemento ");
                query.Append("and A.tipoElemento=@elemento ");
            }
            else
            {
                query.Append("and A.idElemento=@idElemento ");
                query.Append("and A.elemento=@elemento ");
            }

            return query;
        }
        
        /// <summary>
        /// This query names its tables literally instead of using the Tablas constants.
        /// </summary>
        public StringBuilder consultaElementosFactura()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select 	abs(A.idElemento) as idElemento, ");
            // A tipoElemento of 0 is labelled 'TICKET' and any other value 'REMISION'. The joins
            // below attach the remision row only when the type is 1 and the ticket row only when
            // it is 0. The ifnull pairs then take whichever one matched.
            query.Append("(case A.tipoElemento when 0 then 'TICKET' else 'REMISION' end ) as tipoElemento, ");
            query.Append("ifnull(B.consecutivo,C.consecutivo) as consecutivoElemento, ");
            query.Append("ifnull(B.fechaCreacion,C.fechaCreacion) as fechaElemento, ");
            query.Append("ifnull(B.total,C.monto) as monto ");
            query.Append("from 	elementofactura A ");
            // Ids are compared by absolute value. For example, a stored idElemento of -7 with type
            // 1 joins remision 7 and is reported as 7.
            query.Append("left	join remision B on (A.tipoElemento = 1 and abs(A.idElemento)=B.idRemision) ");
            query.Append("left	join ticket C on (A.tipoElemento = 0 and abs(A.idElemento)=C.idTicket) ");
            // abs on the parameter means -15 and 15 select the same consolidated group.
            query.Append("where 	idElementoConsolidado=abs(@idElementoConsolidado) ");
            
            return query;
        }

        public StringBuilder obtenerConfiguracionContpaqi()
        {
            StringBuilder query = new StringBuilder();

            query.Append("select idConfiguracionContpaq, SdkRutaEjecutables, SdkSistema, SdkUsuario, SdkClave, SdkRutaEmpresa, SdkRutaReporte, ");
            query.Append("SdkRutaComprobantes,sistemaOrigen,codigoConcepto,serie,passwordEmisor,maquina,idSucursal,tipo,sistema,url, ");
            query.Append("estatus,idEmpresaContpaq ");
            query.Append("from " + Objetos.Tablas.CONTPAQI_CONFIGURACION + " ");
            query.Append("where tipo=@tipo ");
            query.Append("and idSucursal=@idSucursal ");
            // Only active settings rows (estatus=1) for the given tipo and branch are returned.
            query.Append("and estatus=1 ");

            return query;
        }

        public StringBuilder validarFormaPago(List<string> validacionElementos)
        {
            StringBuilder query = new StringBuilder();

            // Each id is parsed as a long and written back out, so only digits and an optional
            // sign reach the SQL. NumberStyles.Integer allows surrounding whitespace, so " 007 "
            // becomes "7". Non-numeric text throws FormatException before any SQL is built.
            string elementos = String.Join(",", validacionElementos.Select(e => long.Parse(e, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));

            query.Append("select A.elemento,A.idElemento,A.idFormaPago,B.formaPago ");
            query.Append("from ( ");
            query.Append("select elemento,idElemento,idFormaPago from " + Objetos.Tablas.PAGO + " ");
            query.Append("where idElemento in (" + elementos + ") ");
            // Plain union, not union all, removes rows repeated across the direct and consolidated
            // branches.
            query.Append("union ");
            query.Append("select A.elemento,B.idElemento,A.idFormaPago from " + Objetos.Tablas.PAGO + " A ");
            query.Append("inner	join " + Objetos.Tablas.PAGO_CONSOLIDADO + " B on (A.idElemento=B.idPagoConsolidado) ");
            query.Append("where A.elemento=2 ");
            query.Append("and B.idElemento in (" + elementos + "))A ");
            query.Append("inner	join " + Objetos.Tablas.CFDI_FORMA_PAGO + " B on (A.idFormaPago=B.formaPagoRelacion) ");
            query.Append("where 	B.formaPago=@formaPago ");

            return query;
        }

        public StringBuilder guardarcontrolFactura()
        {
            StringBuilder query = new StringBuilder();

            query.Append("insert into " + Tablas.CONTROL_FACTURA + "(idControlFactura,tipoElemento,fechaCreacion,usuarioCreacion,codigoFacturacion) values ");
            // fechaCreacion is set by the server's now() rather than taken from a parameter.
            query.Append("(@idControlFactura,@tipoElemento,now(),@usuarioCreacion,@codigoFacturacion)");

            return query;
        }

        public StringBuilder guardarcontrolFacturaElemento(List<ControlFacturaElemento> elementos)
        {
            List<string> valores = new List<string>();

            StringBuilder query = new StringBuilder();
            query.Append("insert into " + Objetos.Tablas.CONTROL_FACTURA_ELEMENTO +"(idControlFactura,idElemento,folio,fechaElemento,tipoElemento,codigoFacturacion,esPrincipal,monto) values ");
            foreach(ControlFacturaElemento elemento in elementos)
            {
                // Text values are escaped and wrapped in quotes. The date is written as yyyy-MM-dd
                // HH:mm:ss, and tipoElemento as its numeric enum value. A null folio or
                // codigoFacturacion formats as empty text, giving ''.
                valores.Add(String.Format(CultureInfo.InvariantCulture, "(@idControlFactura,{0},'{1}','{2:yyyy-MM-dd HH:mm:ss}',{3},'{4}',{5},{6})", elemento.idElemento, escaparTexto(elemento.folio), elemento.fechaElemento, (int)elemento.tipoElemento, escaparTexto(elemento.codigoFacturacion),elemento.esPrincipal, elemento.monto));
            }
            query.Append(String.Join(",", valores));
            query.Append(";");

            return query;
        }

        /// <summary>
        /// Doubles backslashes and single quotes, so O'Neil becomes O''Neil and a\b becomes a\\b. A
        /// null input returns null.
        /// </summary>
        private static string escaparTexto(object valor)
        {
            if (valor == null)
            {
                return null;
            }
            return valor.ToString().Replace("\\", "\\\\").Replace("'", "''");
        }

        public StringBuilder obtenerControlFactura(bool controlFactura,bool esLibre)
        {
            StringBuilder query = new StringBuilder();

            // When esLibre is true, controlFactura is ignored and @idElemento is matched directly
            // against idControlFactura.
            if (esLibre)
            {
                query.Append("select A.idControlFactura,A.tipoElemento as tipoElementoControl,A.fechaCreacion,A.usuarioCreacion, A.codigoFacturacion ");
                query.Append("from " + Objetos.Tablas.CONTROL_FACTURA + " A ");
                query.Append("where A.idControlFactura=@idElemento ");
            }
            else
            {
                // When controlFactura is true, it finds the control header through any element row
                // holding @idElemento. Otherwise it lists the element rows of @idControlFactura.
                if (controlFactura)
                {
                    query.Append("select A.idControlFactura,A.tipoElemento as tipoElementoControl,A.fechaCreacion,A.usuarioCreacion,A.codigoFacturacion ");
                    query.Append("from " + Objetos.Tablas.CONTROL_FACTURA + " A ");
                    query.Append("inner join " + Objetos.Tablas.CONTROL_FACTURA_ELEMENTO + " B on (A.idControlFactura=B.idControlFactura) ");
                    query.Append("where B.idElemento=@idElemento ");
                }
                else
                {
                    query.Append("select idControlFacturaElemento, idControlFactura, idElemento, folio, fechaElemento, tipoElemento, codigoFacturacion, esPrincipal, monto ");
                    query.Append("from " + Objetos.Tablas.CONTROL_FACTURA_ELEMENTO + " ");
                    query.Append("where idControlFactura=@idControlFactura ");
                }
            }

            return query;
        }

        public StringBuilder obtenerDocumentoControlFactura()
        {
            StringBuilder query = new StringBuilder();

            // timbrado is cast to char, so it is returned as text instead of a numeric value.
            query.Append("select idDocumentoContpaqi, elemento, idElemento, serie, folio, codigoConcepto, idSucursal, idDocumento, fechaCreacion, usuarioCreacion, fechaModificacion, usuarioModificacion, cast(timbrado as char) as timbrado, fechaTimbrado, usuarioTimbrado, moneda, formaPago, metodoPago, regimenFiscal, usoCfdi, documentosGenerados, idEmpresaContpaq, rutaDocumentos, idDatosFiscales, consecutivoElemento, razonSocialGenerica, correoGenerico, mensaje, observaciones, seccionada, numeroSeccion, idSeccionFactura, monto, sucursalElemento, fechaElemento, seccionadaLibre, nuevoProceso from " + Objetos.Tablas.CONTPAQI_DOCUMENTO + " ");
            query.Append("where idElemento=@idElemento ");

            return query;
        }

        public StringBuilder obtenerSeccionesFacturaDocumentoControlFactura()
        {
            StringBuilder query = new StringBuilder();

            query.Append("select idSeccionFactura, elemento, idElemento, numeroSeccion, serie, folio, monto, idDocumentoContpaq, timbrado, fechaCreacion, usuarioCreacion ");
            query.Append("from " + Objetos.Tablas.CFDI_SECCION_FACTURA + " ");
            query.Append("where idElemento=@idElemento ");
            // Sections come back in numeroSeccion order.
            query.Append("order by numeroSeccion ");

            return query;
        }

        public StringBuilder obtenerSeccionesFacturaDocumentoControlFacturaProductos()
        {
            StringBuilder query = new StringBuilder();

            query.Append("select A.idProductoSeccionFactura, A.idSeccionFactura, A.idProducto, A.cantidad, A.precio, A.iva, A.total, A.numeroSeccion, ");
            query.Append("B.codigoInterno,B.descripcion,B.productoReferencia,B.cantidadVenta, 1 as considerar, A.idElemento ");
            query.Append("from " + Objetos.Tablas.CFDI_PRODUCTO_SECCION_FACTURA + " A ");
            query.Append("inner join " + Objetos.Tablas.PRODUCTO + " B on (A.idProducto=B.idProducto) ");
            query.Append("where A.idSeccionFactura=@idSeccionFactura ");
            // Products come back in insertion-id order within the section.
            query.Append("order by A.idProductoSeccionFactura ");

            return query;
        }
    }
}
