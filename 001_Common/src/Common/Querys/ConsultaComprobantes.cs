/*
 * Builds the SQL text for invoice-related reads and writes and returns it as a StringBuilder.
 * Running the statement and binding parameters are left to the caller. Most methods emit fixed
 * statements with @-named parameters. A few take flags or values that decide which WHERE clauses
 * or extra statements get appended. Two methods write values straight into the text. Several
 * results hold more than one statement separated by semicolons, so the caller must run them as one
 * batch. Every table name comes from Tablas, so a change there reaches every statement here.
 */
using Common.Contpaqi;
using Common.Entities;
using System;
using System.Text;
using Common.Objetos;
using System.Collections.Generic;
using Common.ValueObjects;
using System.Globalization;

namespace Common.Querys
{
    /// <summary>
    /// Holds no state, and each call returns a new builder, so the caller may append more clauses
    /// to the result without affecting other calls.
    /// </summary>
    public class ConsultaComprobantes
    {
        /// <summary>
        /// Lists comprobantes with their remisión consecutive and the client's fiscal name and
        /// email. The inner joins drop any comprobante whose remisión, client or fiscal-data row is
        /// missing. Distinct removes rows that come out identical after the joins.
        /// </summary>
        public StringBuilder obtenerComprobantes()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select distinct B.idRemision,D.nombreRazonSocial as nombre, ");
            sb.Append("B.consecutivo,A.serie,A.folio,A.fechaCreacion,A.UUID,D.correo, A.estatus, A.idComprobante, A.tipoElemento ");
            sb.Append(string.Format("from {0} A ", Tablas.CFDI_COMPROBANTE));
            sb.Append(string.Format("inner join {0} B on (A.idRemision=B.idRemision) ", Tablas.REMISION));
            sb.Append(string.Format("inner join {0} C on (B.idCliente=C.idCliente) ", Tablas.CLIENTE));
            sb.Append(string.Format("inner join {0} D on (C.idCliente=D.idCliente) ", Tablas.DATOS_FISCALES));
            // where 1=1 lets every following condition start with "and".
            sb.Append("where 1=1 ");
            // The timestamp is cut down to yyyy-MM-dd text before the comparison, so the bounds
            // cover whole days inclusively. A row created late on the end day still matches
            // because its time part is dropped.
            sb.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");

            return sb;
        }

        /// <summary>
        /// Reads one comprobante by id together with its receptor and emisor rows. Both joins are
        /// inner, so a comprobante missing either row returns nothing. usoCFDI is read from the
        /// receptor table, not from the comprobante.
        /// </summary>
        public StringBuilder obtenerComprobantePorId()
        {
            var sb = new StringBuilder();

            sb.Append("select 	A.idComprobante,A.idRemision,A.idEmisor, A.version,A.serie,A.folio,A.formaPago,A.moneda,A.tipoDeComprobante,A.estatus, ");
            sb.Append("A.metodoPago,A.lugarExpedicion,B.usoCFDI,A.UUID, A.fecha, A.total, C.rfc as emisorRfc,C.nombre as nombreEmisor, B.rfc as receptorRfc, B.nombre as nombreReceptor ");
            sb.Append(string.Format("from {0} A ", Tablas.CFDI_COMPROBANTE));
            sb.Append(string.Format("inner	join {0} B on (A.idComprobante = B.idComprobante) ", Tablas.CFDI_COMPROBANTE_RECEPTOR));
            sb.Append(string.Format("inner	join {0} C on (A.idComprobante = C.idComprobante) ", Tablas.CFDI_COMPROBANTE_EMISOR));
            sb.Append("where A.idComprobante=@idComprobante ");

            return sb;
        }

        /// <summary>
        /// Creates an emisor. fechaCreacion is a bound parameter here, unlike the document inserts
        /// further down, which use the database's now().
        /// </summary>
        public StringBuilder guardarCfdiEmisor()
        {
            var sb = new StringBuilder();
            sb.Append(string.Format("insert into {0} (idSucursal,rfc,nombre,regimen,version,monedaDefault,lugarExpedicionCp,lugarExpedicion,serie,rutaComprobantes,rutaCsdCer,rutaCsdKey,clavePrivada,apiKey,urlServicio,usuarioCreacion,fechaCreacion) values (@idSucursal,@rfc,@nombre,@regimen,@version,@monedaDefault,@lugarExpedicionCp,@lugarExpedicion,@serie,@rutaComprobantes,@rutaCsdCer,@rutaCsdKey,@clavePrivada,@apiKey,@urlServicio,@usuarioCreacion,@fechaCreacion)", Tablas.CFDI_EMISOR));
            return sb;
        }

        /// <summary>
        /// Changes an emisor only when both idEmisor and idSucursal match, so an id paired with
        /// another sucursal updates no row. idSucursal and the creation fields are not rewritten.
        /// </summary>
        public StringBuilder actualizarCfdiEmisor()
        {
            var sb = new StringBuilder();
            sb.Append(string.Format("update {0} set rfc=@rfc, ", Tablas.CFDI_EMISOR));
            sb.Append("nombre=@nombre, ");
            sb.Append("regimen=@regimen, ");
            sb.Append("version=@version, ");
            sb.Append("monedaDefault=@monedaDefault, ");
            sb.Append("lugarExpedicionCp=@lugarExpedicionCp, ");
            sb.Append("lugarExpedicion=@lugarExpedicion, ");
            sb.Append("serie=@serie, ");
            sb.Append("rutaComprobantes=@rutaComprobantes, ");
            sb.Append("rutaCsdCer=@rutaCsdCer, ");
            sb.Append("rutaCsdKey=@rutaCsdKey, ");
            sb.Append("clavePrivada=@clavePrivada, ");
            sb.Append("apiKey=@apiKey, ");
            sb.Append("urlServicio=@urlServicio, ");
            sb.Append("fechaModificacion=@fechaModificacion, ");
            sb.Append("usuarioModificacion=@usuarioModificacion ");
            sb.Append("where idEmisor=@idEmisor ");
            sb.Append("and idSucursal=@idSucursal ");
            return sb;
        }

        /// <summary>
        /// Seeds the folio counter for an emisor and serie with folio 0. These values are written
        /// into the text instead of being bound. idEmisor is an int, and serie is escaped first.
        /// </summary>
        public StringBuilder guardarFolioComprobante(int idEmisor, string serie)
        {
            var sb = new StringBuilder();
            // Backslashes are doubled before quotes so the two replacements do not interfere. For
            // example, O'B\ becomes O''B\\, which writes the quote and the trailing backslash as
            // escaped characters. A null serie is stored as an empty string.
            string serieSegura = (serie ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
            sb.Append(string.Format("insert into {0} (idEmisor, serie, folio) values ('{1}', '{2}', '0') ", Tablas.CFDI_FOLIO_COMPROBANTE, idEmisor, serieSegura));
            return sb;
        }

        /// <summary>
        /// An id of 0 yields an insert of a new configuration. Any other value yields an update of
        /// that row.
        /// </summary>
        public StringBuilder guardarConfiguracionContpaq(int idConfiguracionContpaq)
        {
            var sb = new StringBuilder();

            if (idConfiguracionContpaq == 0)
            {
                sb.Append(string.Format("insert into {0} (SdkRutaEjecutables, SdkSistema, SdkUsuario, SdkClave, SdkRutaEmpresa, SdkRutaReporte, SdkRutaComprobantes, sistemaOrigen, codigoConcepto, serie, passwordEmisor, idSucursal, tipo, sistema, url, estatus,idEmpresaContpaq,maquina) values(@SdkRutaEjecutables,@SdkSistema,@SdkUsuario,@SdkClave,@SdkRutaEmpresa,@SdkRutaReporte,@SdkRutaComprobantes,@sistemaOrigen,@codigoConcepto,@serie,@passwordEmisor,@idSucursal,@tipo,@sistema,@url,@estatus,@idEmpresaContpaq,@maquina)", Tablas.CONTPAQI_CONFIGURACION));
            }
            else
            {
                // The update leaves estatus, maquina and idSucursal unchanged. It also requires
                // estatus 1 and a matching sucursal, so a deactivated row or a row from another
                // sucursal is left as it is and no row is affected.
                sb.Append(string.Format("update {0} set SdkRutaEjecutables=@SdkRutaEjecutables, ", Tablas.CONTPAQI_CONFIGURACION));
                sb.Append("SdkSistema=@SdkSistema, ");
                sb.Append("SdkUsuario=@SdkUsuario, ");
                sb.Append("SdkClave=@SdkClave, ");
                sb.Append("SdkRutaEmpresa=@SdkRutaEmpresa, ");
                sb.Append("SdkRutaReporte=@SdkRutaReporte, ");
                sb.Append("SdkRutaComprobantes=@SdkRutaComprobantes, ");
                sb.Append("sistemaOrigen=@sistemaOrigen, ");
                sb.Append("codigoConcepto=@codigoConcepto, ");
                sb.Append("serie=@serie, ");
                sb.Append("passwordEmisor=@passwordEmisor, ");
                sb.Append("tipo=@tipo, ");
                sb.Append("sistema=@sistema, ");
                sb.Append("url=@url, ");
                sb.Append("idEmpresaContpaq=@idEmpresaContpaq ");
                sb.Append("where idConfiguracionContpaq=@idConfiguracionContpaq ");
                sb.Append("and idSucursal=@idSucursal ");
                sb.Append("and estatus=1 ");
            }

            return sb;
        }

        /// <summary>
        /// Lists CONTPAQi documents. The name and email fall back to the fiscal-data row when the
        /// document has no generic value, and timbre turns the timbrado flag into Si/No text. The
        /// ticket and remisión joins add no selected columns but can repeat rows, which distinct
        /// collapses.
        /// </summary>
        public StringBuilder obtenerComprobantesContpaq(bool buscarFolio, long idDatosFiscales, bool desdeInicio)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select 	distinct A.idElemento,ifnull(A.razonSocialGenerica,D.nombreRazonSocial) as nombre,A.consecutivoElemento,A.serie, ");
            sb.Append("A.folio,A.fechaCreacion,ifnull(A.correoGenerico,D.correo) as correo,A.timbrado,(case A.timbrado when 1 then 'Si' else 'No' end)  as timbre,A.idDocumento,A.rutaDocumentos,A.elemento,D.idCliente, ");
            sb.Append("A.fechaElemento, A.mensaje, A.monto, G.abreviatura, A.idDocumentoContpaqi, A.sucursalElemento as idSucursalOrigen, A.seccionada, A.usuarioCreacion, A.idDatosFiscales, concat(H.formaPago,'-',H.descripcion) as formaPago,A.nuevoProceso ");
            sb.Append(string.Format("from {0} A ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append(string.Format("inner join {0} D on (A.idDatosFiscales=D.idDatosFiscales) ", Tablas.DATOS_FISCALES));
            sb.Append(string.Format("left	join {0} E on (A.idElemento=E.idTicket) ", Tablas.TICKET));
            sb.Append(string.Format("left	join {0} F on (A.idElemento=F.idRemision) ", Tablas.REMISION));
            sb.Append(string.Format("left	join {0} G on (A.sucursalElemento=G.idSucursal) ", Tablas.SUCURSAL));
            sb.Append(string.Format("left	join {0} H on (A.formaPago=H.formaPago) ", Tablas.CFDI_FORMA_PAGO));
            sb.Append("where 1=1 ");

            // A folio search ignores dates and fiscal data. It matches @consecutivo against either
            // the element's consecutive number or the CONTPAQi folio.
            if (buscarFolio)
            {
                sb.Append("and (A.consecutivoElemento = @consecutivo or A.folio = @consecutivo) ");
            }
            else
            {
                // With no folio search, the filters combine as follows. idDatosFiscales 0 gives
                // only the date range. A value of 25 with desdeInicio false gives fiscal data plus
                // dates. A value of 25 with desdeInicio true gives that client's documents with no
                // date limit. A negative value adds neither filter.
                if (idDatosFiscales > 0)
                {
                    sb.Append("and A.idDatosFiscales = @idDatosFiscales ");                    
                }

                if (idDatosFiscales == 0 || (idDatosFiscales > 0 && !desdeInicio))
                {
                    sb.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
                }
                
            }
            sb.Append("order by A.folio desc ");

            return sb;
        }

        /// <summary>
        /// idProgramacionFactura is supplied by the caller, not generated by this statement.
        /// </summary>
        public StringBuilder registrarProgramacionFactura()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("insert into {0} (idProgramacionFactura,elemento,idElemento,idDatosFiscales,estatus,idSucursal,intentos,enviarCorreo,mensaje,usuarioCreacion,fechaCreacion,regimenFiscal,usoCfdi,metodoPago,formaPago,codigoPostal,codigoFacturacion,moneda,programacionCliente) values ", Tablas.PROGRAMACION_FACTURA));
            sb.Append("(@idProgramacionFactura,@elemento,@idElemento,@idDatosFiscales,@estatus,@idSucursal,@intentos,@enviarCorreo,@mensaje,@usuarioCreacion,@fechaCreacion,@regimenFiscal,@usoCfdi,@metodoPago,@formaPago,@codigoPostal,@codigoFacturacion,@moneda,@programacionCliente)");
            return sb;
        }

        /// <summary>
        /// Finds the programación rows for one element. elemento 0 takes the consecutive number and
        /// date from the ticket join, and any other value takes them from the remisión join. Both
        /// joins are left joins, so a missing source row gives nulls instead of dropping the
        /// programación.
        /// </summary>
        public StringBuilder validarElementoProgramacionFactura()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idProgramacionFactura,A.elemento,A.idElemento,A.idDatosFiscales,A.estatus,A.idSucursal,A.intentos,A.enviarCorreo, ");
            sb.Append("A.mensaje,A.usuarioCreacion,A.fechaCreacion,A.fechaModificacion,A.usuarioModificacion,A.regimenFiscal,A.usoCfdi,A.metodoPago,A.formaPago,A.codigoPostal,A.codigoFacturacion, ");
            sb.Append("(case A.elemento when 0 then B.consecutivo else C.consecutivo end) as consecutivo,(case elemento when 0 then B.fechaCreacion else C.fechaCreacion end) as fechaElemento, ");
            sb.Append("A.moneda ");
            sb.Append(string.Format("from {0} A ", Tablas.PROGRAMACION_FACTURA));
            sb.Append(string.Format("left join {0} B on (A.idElemento=B.idTicket) ", Tablas.TICKET));
            sb.Append(string.Format("left join {0} C on (A.idElemento=C.idRemision) ", Tablas.REMISION));
            sb.Append("where A.elemento=@elemento ");
            sb.Append("and A.idElemento=@idElemento ");
            return sb;
        }

        /// <summary>
        /// Looks up programaciones by invoicing code alone, returning only their id, element and
        /// status.
        /// </summary>
        public StringBuilder buscarProgramacionCodigoFactura()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select idProgramacionFactura, elemento, idElemento, estatus ");
            sb.Append(string.Format("from {0} A ", Tablas.PROGRAMACION_FACTURA));
            sb.Append("where A.codigoFacturacion=@codigoFacturacion ");
            return sb;
        }

        /// <summary>
        /// Lists scheduled invoices with their source and CONTPAQi data. The consecutive number and
        /// element date are wrapped in ifnull, so they come back as 0 and a minimum date instead of
        /// null when neither a ticket nor a remisión row exists. serie and folio stay null until a
        /// CONTPAQi document is linked through idDocumentoContpaq.
        /// </summary>
        public StringBuilder listadoProgramacion(bool excluirTimbradas, bool excluirIntentos, bool programacionCliente)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idProgramacionFactura,A.elemento,ifnull((case A.elemento when 0 then E.consecutivo else D.consecutivo end),0) as consecutivo, ");
            sb.Append("C.nombreRazonSocial,A.estatus,A.mensaje,A.fechaCreacion,ifnull((case A.elemento when 0 then E.fechaCreacion else D.fechaCreacion end),'0001-01-01 00:00:00') as fechaElemento,A.idElemento, ");
            sb.Append("F.serie, F.folio, A.idDatosFiscales, C.correo, A.codigoFacturacion,A.formaPago,A.metodoPago,A.codigoPostal,A.regimenFiscal,A.usoCfdi,A.idSucursal ");
            sb.Append(string.Format("from {0} A ", Tablas.PROGRAMACION_FACTURA));
            sb.Append(string.Format("inner join {0} C on (A.idDatosFiscales=C.idDatosFiscales) ", Tablas.DATOS_FISCALES));
            sb.Append(string.Format("left join {0} D on (A.idElemento=D.idRemision) ", Tablas.REMISION));
            sb.Append(string.Format("left join {0} E on (A.idElemento=E.idTicket) ", Tablas.TICKET));
            sb.Append(string.Format("left join {0} F on (A.idDocumentoContpaq=F.idDocumentoContpaqi) ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append("where 1=1 ");
            
            // Client programaciones are listed regardless of creation date. All other
            // programaciones are limited to the date range.
            if(!programacionCliente)
            {
                sb.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            }

            if(excluirTimbradas)
            {
                // Drops rows whose estatus is 1.
                sb.Append("and A.estatus not in (1) ");
            }

            if(excluirIntentos)
            {
                // Keeps rows with at most four attempts, so a row at five or more attempts leaves
                // this list.
                sb.Append("and A.intentos<=4 ");
            }

            // Client programaciones are further limited to the given sucursal and to rows whose
            // idElemento is 0.
            if(programacionCliente)
            {
                sb.Append("and A.programacionCliente=1 ");
                sb.Append("and A.idSucursal=@idSucursal ");
                sb.Append("and A.idElemento=0 ");
            }

            return sb;
        }

        /// <summary>
        /// Inserts a section with an explicit fechaCreacion. guardarSeccionFacturaDocumento is the
        /// variant that also stores the CONTPAQi document id and uses now().
        /// </summary>
        public StringBuilder guardarSeccionFactura()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("insert into {0}(idSeccionFactura, elemento, idElemento, numeroSeccion, serie, folio, monto, timbrado, fechaCreacion, usuarioCreacion) values ", Tablas.CFDI_SECCION_FACTURA));
            sb.Append("(@idSeccionFactura,@elemento,@idElemento,@numeroSeccion,@serie,@folio,@monto,@timbrado,@fechaCreacion,@usuarioCreacion) ");
            return sb;
        }

        /// <summary>
        /// Only monto and the creation fields change, and serie, folio and timbrado keep their
        /// values. actualizarDatosSeccionFactura updates those.
        /// </summary>
        public StringBuilder actualizarSeccionFactura()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set ", Tablas.CFDI_SECCION_FACTURA));
            sb.Append("monto=@monto, ");
            sb.Append("fechaCreacion=@fechaCreacion, ");
            sb.Append("usuarioCreacion=@usuarioCreacion ");
            sb.Append("where idSeccionFactura=@idSeccionFactura ");

            return sb;
        }

        public StringBuilder guardarProductosSeccionFactura(List<ProductoSeccionFactura> productos, bool eliminarProductos)
        {
            StringBuilder sb = new StringBuilder();
            List<string> valores = new List<string>();

            if(eliminarProductos)
            {
                // The delete comes first, so the insert that follows replaces the section's
                // products instead of adding to them.
                sb.Append(string.Format("delete from {0} where idSeccionFactura=@idSeccionFactura; ", Tablas.CFDI_PRODUCTO_SECCION_FACTURA));
            }
            if (productos.Count == 0)
            {
                return sb;
            }
            
            sb.Append(string.Format("insert into {0}(idSeccionFactura,idProducto,cantidad,precio,iva,total,numeroSeccion,idElemento) values ", Tablas.CFDI_PRODUCTO_SECCION_FACTURA));

            foreach (var producto in productos)
            {
                // InvariantCulture writes decimals with a dot. A precio of 12.5 becomes 12.5,
                // whereas a comma-decimal culture would give 12,5 and shift every later value by
                // one column.
                valores.Add(string.Format(CultureInfo.InvariantCulture, "({0},{1},{2},{3},{4},{5},{6},{7}) ", producto.idSeccionFactura, producto.idProducto, producto.cantidad, producto.precio, producto.iva, producto.total, producto.numeroSeccion, producto.idRemisionTicket));
            }

            // Two products give "(...) ,(...) ", so a single insert carries every row. The
            // trailing semicolon ends this statement within the batch.
            sb.Append(string.Join(",", valores));
            sb.Append("; ");
            return sb;
        }

        /// <summary>
        /// Records the CONTPAQi folio, document id and stamped flag on a section once its document
        /// exists.
        /// </summary>
        public StringBuilder actualizarDatosSeccionFactura()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set folio=@folio,idDocumentoContpaq=@idDocumentoContpaq,timbrado=@timbrado where idSeccionFactura=@idSeccionFactura ", Tablas.CFDI_SECCION_FACTURA));
            return sb;
        }

        /// <summary>
        /// Unlinks documents from an element by negating idElemento, so 15 becomes -15 and the old
        /// id can still be read back. The idElemento&gt;0 guard means a second run finds nothing to
        /// change.
        /// </summary>
        public StringBuilder desligarFacturaElemento(TipoElemento tipoElemento)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set idElemento=idElemento*-1 where idElemento=@idElemento and idElemento>0; ", Tablas.CONTPAQI_DOCUMENTO));
            if(tipoElemento==TipoElemento.CONSOLIDADO)
            {
                // For a consolidated element, rows are matched by idElementoConsolidado, but it is
                // their own idElemento that gets negated.
                sb.Append(string.Format("update {0} set idElemento=idElemento*-1 where idElementoConsolidado=@idElemento and idElemento > 0; ", Tablas.CFDI_ELEMENTO_FACTURA));
            }
            

            return sb;
        }

        /// <summary>
        /// Rebuilds a free invoice's products from its saved sections in the shape of regular sale
        /// lines. The constant columns (promotion 0, incident 0, considerar '1') fill fields that
        /// these sections do not store. Products are matched on both the section id and the section
        /// number.
        /// </summary>
        public StringBuilder obtenerProductosOriginalesFacturaLibre()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select A.idDocumentoContpaqi,D.idProducto,D.codigoInterno,C.cantidad,D.descripcion,C.precio,C.iva,C.total,D.productoReferencia, ");
            sb.Append("D.cantidadVenta,0 as consecutivoPromocion,0 as idIncidenciaCliente,A.idElemento as idRemisionTicket, '1' as considerar,C.idProductoSeccionFactura ");
            sb.Append(string.Format("from {0} A ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append(string.Format("inner	join {0} B on (A.idDocumentoContpaqi = B.idDocumentoContpaq) ", Tablas.CFDI_SECCION_FACTURA));
            sb.Append(string.Format("inner	join {0} C on (A.idSeccionfactura = C.idSeccionFactura and A.numeroSeccion=C.numeroSeccion) ", Tablas.CFDI_PRODUCTO_SECCION_FACTURA));
            sb.Append(string.Format("inner	join {0} D on (C.idProducto = D.idProducto) ", Tablas.PRODUCTO));
            sb.Append("where A.idElemento=@idElemento ");

            return sb;
        }

        /// <summary>
        /// Like guardarSeccionFactura, but it also stores idDocumentoContpaq and takes
        /// fechaCreacion from the database clock.
        /// </summary>
        public StringBuilder guardarSeccionFacturaDocumento()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("insert into {0}(idSeccionFactura, elemento, idElemento, numeroSeccion, serie, folio, monto, idDocumentoContpaq, timbrado, fechaCreacion, usuarioCreacion) values ", Tablas.CFDI_SECCION_FACTURA));
            sb.Append("(@idSeccionFactura,@elemento,@idElemento,@numeroSeccion,@serie,@folio,@monto,@idDocumentoContpaq,@timbrado,now(),@usuarioCreacion) ");
            return sb;
        }

        /// <summary>
        /// Creation and modification timestamps are both set from now(), so they start out equal.
        /// </summary>
        public StringBuilder insertarDocumentoContpaqi()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("insert into {0} (idDocumentoContpaqi,elemento,idElemento,serie,folio,codigoConcepto,idSucursal,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion,moneda,formaPago,metodoPago,regimenFiscal,usoCfdi,idEmpresaContpaq,rutaDocumentos,idDatosFiscales,consecutivoElemento,observaciones,seccionada,numeroSeccion,idSeccionFactura,monto,sucursalElemento,fechaElemento,seccionadaLibre,nuevoProceso) values ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append("(@idDocumentoContpaqi,@elemento,@idElemento,@serie,@folio,@codigoConcepto,@idSucursal,now(),@usuarioCreacion,now(),@usuarioModificacion,@moneda,@formaPago,@metodoPago,@regimenFiscal,@usoCfdi,@idEmpresaContpaq,@rutaDocumentos,@idDatosFiscales,@consecutivoElemento,@observaciones,@seccionada,@numeroSeccion,@idSeccionFactura,@monto,@sucursalElemento,@fechaElemento,@seccionadaLibre,@nuevoProceso) ");
            return sb;
        }

        /// <summary>
        /// Both ids must match, so a document whose idElemento was negated by
        /// desligarFacturaElemento is not reached through its old element id.
        /// </summary>
        public StringBuilder actualizarIdDocumento()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set idDocumento=@idDocumento where idDocumentoContpaqi=@idDocumentoContpaqi and idElemento=@idElemento ", Tablas.CONTPAQI_DOCUMENTO));
            return sb;
        }

        /// <summary>
        /// Identifies one section's document by elemento, idElemento and numeroSeccion together.
        /// </summary>
        public StringBuilder obtenerDocumentoContpaqi()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select idDocumentoContpaqi, serie, folio, idDocumento, timbrado, documentosGenerados ");
            sb.Append(string.Format("from {0} ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append("where elemento=@elemento and idElemento=@idElemento and numeroSeccion=@numeroSeccion ");
            return sb;
        }

        /// <summary>
        /// Stores a name and email that obtenerComprobantesContpaq shows in place of the
        /// fiscal-data values.
        /// </summary>
        public StringBuilder actualizarDatosGenericosContpaqi()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set razonSocialGenerica=@razonSocialGenerica, correoGenerico=@correoGenerico ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append("where idDocumentoContpaqi=@idDocumentoContpaqi ");
            return sb;
        }

        public StringBuilder actualizarGeneracionDocumentosContpaqi()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set documentosGenerados=@documentosGenerados ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append("where idDocumentoContpaqi=@idDocumentoContpaqi ");
            return sb;
        }

        /// <summary>
        /// Stamps the modification time from the database clock along with the message.
        /// </summary>
        public StringBuilder actualizarMensajeDocumentoContpaqi()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} set mensaje=@mensaje, fechaModificacion=now(), usuarioModificacion=@usuarioModificacion ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append("where idDocumentoContpaqi=@idDocumentoContpaqi ");
            return sb;
        }

        /// <summary>
        /// Reads a control-factura with one of its elements. When no element row exists, the left
        /// join yields idElemento 0 and elementoFacturado 7. Limit 1 has no ORDER BY, so when
        /// several element rows exist the database picks which one comes back.
        /// </summary>
        public StringBuilder obtenerDocumentoPrincipal(TipoElemento tipoElemento)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select 	A.idControlFactura, A.tipoElemento, ifnull(B.idElemento,0) as idElemento, ifnull(B.tipoElemento,7) as elementoFacturado ");
            sb.Append(string.Format("from {0} A ", Tablas.CONTROL_FACTURA));
            sb.Append(string.Format("left	join {0} B on (A.idControlFactura = B.idControlFactura) ", Tablas.CONTROL_FACTURA_ELEMENTO));
            sb.Append("where A.idControlFactura=@idElemento ");
            sb.Append("limit 	1 ");
            return sb;
        }

        /// <summary>
        /// Only documento's timbrado and documentosGenerados flags are read here. Every other value
        /// is bound as a parameter by the caller.
        /// </summary>
        public StringBuilder actualizarDocumentoContpaqi(Documento documento)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("update {0} ", Tablas.CONTPAQI_DOCUMENTO));
            sb.Append("set idDocumento=@idDocumento, ");
            sb.Append("fechaModificacion=now(), ");
            sb.Append("usuarioModificacion=@usuarioModificacion, ");
            sb.Append("moneda=@moneda, ");
            sb.Append("formaPago=@formaPago, ");
            sb.Append("metodoPago=@metodoPago, ");
            sb.Append("regimenFiscal=@regimenFiscal, ");
            sb.Append("usoCfdi=@usoCfdi, ");
            sb.Append("idDatosFiscales=@idDatosFiscales, ");
            sb.Append("observaciones=@observaciones, ");
            sb.Append("mensaje=@mensaje ");

            // Optional assignments start with a comma because mensaje=@mensaje has none. With both
            // flags false, the SET list ends at mensaje.
            if(documento.timbrado)
            {
                sb.Append(",timbrado=@timbrado, ");
                sb.Append("fechaTimbrado=now(), ");
                sb.Append("usuarioTimbrado=@usuarioTimbrado ");
            }

            if(documento.documentosGenerados)
            {
                sb.Append(",documentosGenerados=@documentosGenerados ");
            }

            sb.Append("where idDocumentoContpaqi=@idDocumentoContpaqi ");
            sb.Append("and idElemento=@idElemento; ");

            // When stamped, a second statement marks the matching section as stamped. The text
            // must then run as one batch, with @idSeccionFactura bound as well.
            if (documento.timbrado)
            {
                sb.Append(string.Format("update {0} ", Tablas.CFDI_SECCION_FACTURA));
                sb.Append("set timbrado=1 ");
                sb.Append("where idSeccionFactura=@idSeccionFactura ");
                sb.Append("and idDocumentoContpaq=@idDocumentoContpaqi; ");
            }
            
            return sb;
        }

        public StringBuilder guardarCodigoFactura()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("insert into {0} (elemento,idElemento,codigoFacturacion,idSucursal,estatus) ", Tablas.CODIGO_FACTURA));
            sb.Append("values (@elemento,@idElemento,@codigoFacturacion,@idSucursal,@estatus)");
            return sb;
        }

        /// <summary>
        /// porCodigo true searches by code alone. Otherwise the search uses element, id and
        /// sucursal, so the same element in another sucursal is not found.
        /// </summary>
        public StringBuilder buscarCodigoFactura(bool porCodigo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select idCodigoFactura,elemento,idElemento,codigoFacturacion,idSucursal,estatus ");
            sb.Append(string.Format("from {0} ", Tablas.CODIGO_FACTURA));
            if (porCodigo)
            {
                sb.Append("where codigoFacturacion=@codigoFacturacion ");
            }
            else
            {
                sb.Append("where elemento=@elemento and idElemento=@idElemento and idSucursal=@idSucursal ");
            }
            return sb;
        }
    }
}
