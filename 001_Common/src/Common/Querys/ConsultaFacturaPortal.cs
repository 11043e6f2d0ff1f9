/*
 * Builds the SQL for invoice requests in PORTAL_FACTURAS, their product lines in
 * PRODUCTO_CONTPAQI, and a folio counter in CONTPAQI_FOLIO. insertarProgramacion creates a
 * request, and buscarProgramacion reads requests by code or by status. procesarInformacionElemento
 * replaces a request's lines and status fields, and actualizarProgramacion stores its serie, folio
 * and status. actualizarComentarios records each processing attempt by raising intentos, which the
 * PROCESAR lookup checks. escaparTexto is used only by procesarInformacionElemento, the one
 * builder that writes values into the text instead of binding parameters.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaFacturaPortal
    {
        /// <summary>
        /// When codigoFacturacion is given it is the only filter, and estatus is ignored. Otherwise
        /// TODAS adds no filter. PENDIENTE also requires null serie and folio. PROCESAR keeps rows
        /// with fewer than 5 intentos, ordered by idSucursal. The ifnull defaults turn null serie,
        /// folio, estatusElemento, consecutivoElemento and fechaElemento into '', 0 and a fixed
        /// minimum date.
        /// </summary>
        public StringBuilder buscarProgramacion(string codigoFacturacion=null, EstatusCfdi estatus=EstatusCfdi.TODAS)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select idFacturaPortal, codigoFacturacion, idDatosFiscales, ");
            consulta.Append("idSucursal, ifnull(serie,'') as serie, ifnull(folio,0) as folio, total, comentarios, estatus, ifnull(estatusElemento,0) as estatusElemento, usuarioCreacion, fechaCreacion, usuarioModificacion, fechaModificacion, ");
            consulta.Append("idDocumento,formaPago,regimenFiscal,usoCfdi,ifnull(fechaElemento,'0001-01-01 00:00:00') as fechaElemento,ifnull(consecutivoElemento,0) as consecutivoElemento ,tipoElemento, idElemento, intentos, contacto ");
            consulta.Append(string.Format("from {0} ", Tablas.PORTAL_FACTURAS));
            consulta.Append("where 1=1 ");

            if (codigoFacturacion!=null)
            {
                consulta.Append("and codigoFacturacion=@codigoFacturacion ");
            }
            else
            {
                if (estatus != EstatusCfdi.TODAS)
                {
                    consulta.Append("and estatus=@estatus ");
                }

                if (estatus == EstatusCfdi.PENDIENTE)
                {
                    consulta.Append("and serie is null ");
                    consulta.Append("and folio is null ");
                }
                if (estatus == EstatusCfdi.PROCESAR)
                {
                    consulta.Append("and intentos<5 ");
                    consulta.Append("order by idSucursal ");
                }
            }

            return consulta;
        }

        public StringBuilder insertarProgramacion()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("insert into {0} ", Tablas.PORTAL_FACTURAS));
            consulta.Append("(idFacturaPortal,codigoFacturacion,idDatosFiscales,idSucursal,serie,folio,total,comentarios,estatus,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion,formaPago,regimenFiscal,usoCfdi,tipoElemento,contacto) ");
            consulta.Append("values ");
            consulta.Append("(@idFacturaPortal,@codigoFacturacion,@idDatosFiscales,@idSucursal,@serie,@folio,@total,@comentarios,@estatus,@usuarioCreacion,now(),@usuarioModificacion,now(),@formaPago,@regimenFiscal,@usoCfdi,@tipoElemento,@contacto) ");

            return consulta;
        }

        /// <summary>
        /// Runs two statements, an increment and then a read, so the returned folio is the value
        /// after incrementing. If no counter row matches the four keys, the update changes nothing
        /// and the select returns no row. Both statements use the same four parameters.
        /// </summary>
        public StringBuilder selectFolioContpaqi()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set folio=folio+1 where idSucursal=@idSucursal and serie=@serie and idEmpresaContpaq=@idEmpresaContpaq and codigoConcepto=@codigoConcepto; ", Tablas.CONTPAQI_FOLIO));
            consulta.Append(string.Format("select folio from {0} where idSucursal=@idSucursal and serie=@serie and idEmpresaContpaq=@idEmpresaContpaq and codigoConcepto=@codigoConcepto; ", Tablas.CONTPAQI_FOLIO));

            return consulta;
        }

        /// <summary>
        /// The row must match both idFacturaPortal and codigoFacturacion, and fechaModificacion is
        /// set by now().
        /// </summary>
        public StringBuilder actualizarProgramacion()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set ", Tablas.PORTAL_FACTURAS));
            consulta.Append("serie=@serie, ");
            consulta.Append("folio=@folio, ");
            consulta.Append("estatus=@estatus, ");
            consulta.Append("comentarios=@comentarios, ");
            consulta.Append("fechaModificacion=now() ");
            consulta.Append("where idFacturaPortal=@idFacturaPortal ");
            consulta.Append("and codigoFacturacion=@codigoFacturacion ");

            return consulta;
        }

        /// <summary>
        /// Produces three statements that run in this order: delete the request's existing lines,
        /// update its status fields, then insert every product in one multi-row statement. Both
        /// Insert(0) calls run after the insert is built, and the second lands before the first,
        /// which gives that order. Because of the delete, running this again replaces the lines
        /// instead of adding to them. With an empty list, only the semicolon follows "values".
        /// </summary>
        public StringBuilder procesarInformacionElemento(List<ProductoContpaqi> productosContpaqi)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("insert into {0}", Tablas.PRODUCTO_CONTPAQI));
            consulta.Append("(idFacturaPortal, idProducto, codigoProducto, codigoUnidadBase, controlExistencia, tipoProducto, fechaAltaProducto, codigoAlmacen, unidades, precio, usuarioCreacion, fechaCreacion)");
            consulta.Append(" values ");

            List<string> valores = new List<string>();
            foreach (var product in productosContpaqi)
            {
                // Product values go directly into the text: strings pass through escaparTexto, the
                // date is written as yyyy-MM-dd, and numbers use their default string form.
                // @idFacturaPortal and @usuarioCreacion stay as bound parameters.
                valores.Add(string.Format("(@idFacturaPortal, {0}, '{1}', ", product.idProducto, escaparTexto(product.codigoProducto)) +
                    string.Format("'{0}', {1}, {2}, ", escaparTexto(product.codigoUnidadBase), product.controlExistencia, product.tipoProducto) +
                    string.Format("'{0}', '{1}', {2}, ", product.fechaAltaProducto.ToString("yyyy-MM-dd"), escaparTexto(product.codigoAlmacen), product.unidades) +
                    string.Format("{0}, @usuarioCreacion, now()) ", product.precio));
            }

            consulta.Append(string.Join(",", valores)).Append(";");

            consulta.Insert(0, string.Format("update {0} set estatus=@estatus,estatusElemento=@estatusElemento,consecutivoElemento=@consecutivoElemento,fechaElemento=@fechaElemento,idElemento=@idElemento where idFacturaPortal=@idFacturaPortal; ", Tablas.PORTAL_FACTURAS));
            consulta.Insert(0, string.Format("delete from {0} where idFacturaPortal=@idFacturaPortal; ", Tablas.PRODUCTO_CONTPAQI));

            return consulta;
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string. Backslashes and then single
        /// quotes are doubled, so a'b\c becomes a''b\\c inside the quoted literal.
        /// </summary>
        private string escaparTexto(object valor)
        {
            return System.Convert.ToString(valor).Replace("\\", "\\\\").Replace("'", "''");
        }

        public StringBuilder productosProgramacion()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select idProductoContpaqi, idFacturaPortal, idProducto, ");
            consulta.Append("codigoProducto, codigoUnidadBase, controlExistencia, tipoProducto, fechaAltaProducto, ");
            consulta.Append("codigoAlmacen, unidades, precio, usuarioCreacion, fechaCreacion ");
            consulta.Append(string.Format("from {0} ", Tablas.PRODUCTO_CONTPAQI));
            consulta.Append("where idFacturaPortal=@idFacturaPortal ");

            return consulta;
        }

        public StringBuilder actualizarComentarios(EstatusCfdi estatus)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set ", Tablas.PORTAL_FACTURAS));
            consulta.Append("comentarios=@comentarios, ");
            consulta.Append("intentos=intentos + 1, ");

            if (estatus == EstatusCfdi.TIMBRADO)
            {
                consulta.Append("estatus=@estatus, ");
            }

            consulta.Append("fechaModificacion=now() ");
            consulta.Append("where idFacturaPortal=@idFacturaPortal ");
            consulta.Append("and codigoFacturacion=@codigoFacturacion ");

            return consulta;
        }
    }
}
