/*
 * Builds MySQL text for supplier invoices awaiting payment: a filtered listing, reads of one
 * invoice and its products, and an update. Each method returns a new StringBuilder and keeps no
 * state. The listing appends conditions based on the ReporteDTO passed in. The other statements
 * depend only on the @idPagoLiquidacion parameter and the update's named values.
 */
using Common.ValueObjects;
using System.Linq;
using System.Text;

namespace Common.Querys
{
    public class ConsultaPagoLiquidacion
    {
        /// <summary>
        /// Genera el query que buscará las facturas a pagar en el global y por estatus.
        /// </summary>
        /// <returns>Query que busca las facturas de entrada relacionadas a las compras en cierto periodo</returns>
        public StringBuilder listadoFaturas(Common.Objetos.ReporteDTO reporteDTO)
        {
            // Supplier names are built from the person's three name parts joined by spaces.
            StringBuilder consulta = new StringBuilder();
            consulta.Append("select 	A.idPagoLiquidacion, concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as descripcionProveedor, ");
            consulta.Append("A.factura, A.importe, A.condicionesPago, A.fechaFactura, A.fechaRevision, A.fechaVencimiento, ");
            consulta.Append("A.observaciones, A.estatus, A.estatusFactura, A.fechaPago, ");
            // dias is the number of days since the due date (invoice date plus condicionesPago
            // days) and is computed only when estatusFactura is 0; otherwise it is 0. For example,
            // an invoice dated 10 days ago with 30-day terms gives DATEDIFF(now, 20 days ahead) =
            // -20. The same invoice dated 40 days ago gives 10.
            consulta.Append("(case when A.estatusFactura = 0 then DATEDIFF(now(),DATE_ADD(A.fechaFactura,INTERVAL A.condicionesPago DAY)) else 0 end ) dias ");
            consulta.Append("from 	" + Objetos.Tablas.PAGO_LIQUIDACION + " A ");
            consulta.Append("inner	join " + Objetos.Tablas.PROVEEDOR + " B on (A.idProveedor=B.idProveedor) ");
            consulta.Append("inner	join " + Objetos.Tablas.PERSONA + " C on (B.idPersona=C.idPersona) ");
            // The "1=1" lets every optional filter below begin with "and".
            consulta.Append("where 1=1 ");

            // Without an invoice number, the creation date is compared as 'YYYY-MM-DD' text, so
            // both ends of the range include whole days. With a number, the date range is not
            // applied at all.
            if (reporteDTO.numeroFacturaPagoLiquidacion == null)
            {
                consulta.Append("and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin ");
            }
            else
            {
                consulta.Append("and factura=@factura ");
            }
            // The status enum's integer value is embedded directly, and TODAS skips the filter.
            if (reporteDTO.estatusPagoLiquidacion != EstatusPagoLiquidacion.TODAS)
            {
                consulta.Append("and estatusFactura = " + (int)reporteDTO.estatusPagoLiquidacion + " ");
            }
            // A supplier filter is added only for ids above zero, so 0 or a negative id lists all
            // suppliers.
            if(reporteDTO.idProveedor>0)
            {
                consulta.Append("and A.idProveedor = " + reporteDTO.idProveedor + " ");
            }

            return consulta;
        }

        public StringBuilder buscarPagoLiquidacionPorId()
        {
            StringBuilder consultaObtenerPagoLiquidacion = new StringBuilder();
            consultaObtenerPagoLiquidacion.Append("select	A.idPagoLiquidacion,A.idProveedor,A.factura,A.importe,A.condicionesPago,A.fechaFactura,A.fechaRevision,A.fechaVencimiento, ");
            consultaObtenerPagoLiquidacion.Append("A.observaciones,A.estatus,A.origen,A.fechaPago,A.idSucursal,A.estatusFactura,A.usuarioCreacion,A.fechaCreacion,A.fechaModificacion, ");
            consultaObtenerPagoLiquidacion.Append("A.usuarioModificacion, concat(C.nombre,' ', C.apellidoPaterno, ' ', C.apellidoMaterno) as descripcionProveedor ");
            consultaObtenerPagoLiquidacion.Append("from 	" + Objetos.Tablas.PAGO_LIQUIDACION + " A ");
            consultaObtenerPagoLiquidacion.Append("inner	join " + Objetos.Tablas.PROVEEDOR + " B on (A.idProveedor=B.idProveedor) ");
            consultaObtenerPagoLiquidacion.Append("inner	join " + Objetos.Tablas.PERSONA + " C on (B.idPersona=C.idPersona) ");
            consultaObtenerPagoLiquidacion.Append("where 	A.idPagoLiquidacion = @idPagoLiquidacion ");
            return consultaObtenerPagoLiquidacion;
        }

        public StringBuilder buscarProductosPagoLiquidacion()
        {
            StringBuilder consultaObtenerProductosPagoLiquidacion = new StringBuilder();
            consultaObtenerProductosPagoLiquidacion.Append("select 	A.idProductoPagoLiquidacion,A.idPagoLiquidacion,A.idProducto,A.cantidad,A.precio,A.precioDescuento, ");
            // importe is cantidad times the undiscounted precio. precioDescuento and descuento are
            // returned separately.
            consultaObtenerProductosPagoLiquidacion.Append("A.descuento,(A.cantidad*A.precio) as importe,B.codigoInterno,B.descripcion,B.cantidadVenta,B.productoReferencia ");
            consultaObtenerProductosPagoLiquidacion.Append("from 	" + Objetos.Tablas.PRODUCTO_PAGO_LIQUIDACION + " A ");
            consultaObtenerProductosPagoLiquidacion.Append("inner	join " + Objetos.Tablas.PRODUCTO + " B on (A.idProducto=B.idProducto) ");
            consultaObtenerProductosPagoLiquidacion.Append("where 	A.idPagoLiquidacion = @idPagoLiquidacion ");
            return consultaObtenerProductosPagoLiquidacion;
        }

        /// <summary>
        /// The update leaves idProveedor, estatus, origen, idSucursal and the creation fields
        /// unchanged. fechaModificacion comes from a parameter rather than from now().
        /// </summary>
        public StringBuilder actualizarPagoLiquidacion()
        {
            StringBuilder query = new StringBuilder();

            query.Append("update " + Objetos.Tablas.PAGO_LIQUIDACION + " ");
            query.Append("set  factura = @factura, ");
            query.Append("importe = @importe, ");
            query.Append("condicionesPago = @condicionesPago, ");
            query.Append("fechaFactura = @fechaFactura, ");
            query.Append("fechaRevision = @fechaRevision, ");
            query.Append("fechaVencimiento = @fechaVencimiento, ");
            query.Append("observaciones = @observaciones, ");
            query.Append("fechaPago = @fechaPago, ");
            query.Append("estatusFactura = @estatusFactura, ");
            query.Append("fechaModificacion = @fechaModificacion, ");
            query.Append("usuarioModificacion = @usuarioModificacion ");
            query.Append("where idPagoLiquidacion = @idPagoLiquidacion ");

            return query;
        }
    }
}
