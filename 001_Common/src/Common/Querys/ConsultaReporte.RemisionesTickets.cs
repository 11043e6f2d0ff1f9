/*
 * Builds MySQL query text for branch reports: cancelled tickets and remisiones, a merged
 * cancellation report, returns, remisiones per customer, and sales or transfers per product. Each
 * method fills a new StringBuilder and returns it without running it. The caller executes it and
 * must bind @idSucursal, plus @fechaInicio and @fechaFin except when reporteRemisionesPorCliente
 * runs with desdeInicio. Table names come from Objetos.Tablas constants. Optional numeric filters
 * are written into the text as literals only when greater than zero. Several reports join
 * remision, renta and ticket rows with union all, so every branch must list the same number of
 * columns in the same order.
 */
using System;
using System.Linq;
using System.Text;

namespace Common.Querys
{
	public partial class ConsultaReporte
	{
		/// <summary>
		/// Metodo que obtiene los tickets cancelados del dia,filtrado por sucursal
		/// </summary>
		public StringBuilder reporteTicketsCancelados()
		{
			// A new builder per call means nothing is shared between calls, so a caller may append
			// to or alter the returned text without affecting later reports.
			StringBuilder query = new StringBuilder();

			// Produces one row per product line of each cancelled ticket; the ticket header
			// columns from A repeat on every line item from B. Aliases with spaces or periods are
			// quoted so MySQL accepts them as column names.
			query.Append( "select 	A.atiende as 'U. Venta', " );
			query.Append( "A.usuarioCancelacion as 'U. Canc.', " );
			query.Append( "A.consecutivo as Folio, " );
			query.Append( "A.fechaCreacion as 'F. Creacion', " );
			query.Append( "C.descripcion as Producto, " );
			query.Append( "B.Cantidad as 'Cant.', " );
			query.Append( "B.importe as Monto, " );
			query.Append( "B.total as Total, " );
			query.Append( "A.fechaCancelacion as 'F. Canc.', " );
			query.Append( "A.motivoCancelacion as 'M. Cancelacion'" );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.TICKET ) );
			// Line items are matched on both idTicket and idSucursal, so a line joins only to the
			// ticket with that id in the same branch.
			query.Append( string.Format( "inner join {0} B on (A.idTicket=B.idTicket and A.idSucursal=B.idSucursal) ", Objetos.Tablas.PRODUCTO_TICKET ) );
			query.Append( string.Format( "inner join {0} C on (B.idProducto=C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			// Formatting fechaCancelacion as year-month-day drops the time, so a cancellation late
			// on the fechaFin day still matches when the parameters are given in that form.
			// Tickets with a null fechaCancelacion fail the between test and drop out.
			query.Append( "where DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			query.Append( "and A.idSucursal=@idSucursal " );
			// Sorting by idTicket keeps the line items of one ticket next to each other.
			query.Append( "order by A.idTicket " );



			return query;
		}

		/// <summary>
		/// Metodo que obtiene las remisiones canceladas del dia, filtrado por sucursal
		/// </summary>
		public StringBuilder reporteRemisionesCanceladas()
		{
			// Same shape as the ticket report, with customer name, phone and a Tipo label added,
			// followed by a second branch for renta rows.
			StringBuilder query = new StringBuilder();

			query.Append( "select 	A.atiende as 'U. Venta'," );
			query.Append( "A.usuarioCancelacion as 'U. Canc.', " );
			query.Append( "A.consecutivo as Folio, " );
			query.Append( "A.fechaCreacion as 'F. Creacion', " );
			// In MySQL, concat returns NULL if any piece is NULL, so a person without one of the
			// three name parts shows an empty Cliente.
			query.Append( "concat(E.nombre,' ',E.apellidoPaterno,' ',E.apellidoMaterno) as Cliente, " );
			query.Append( "D.telefono as Telefono, " );
			query.Append( "C.descripcion as Producto, " );
			query.Append( "B.Cantidad as 'Cant.', " );
			query.Append( "B.importe as Monto, " );
			query.Append( "B.total as Total, " );
			// Remision tipo 1 to 4 maps to fixed labels; any other value, including NULL, becomes
			// 'N/A'.
			query.Append( "(case A.tipo when 1 then 'PEDIDO' when 2 then 'CRÉDITO' when 3 then 'NOTA SIN ENVÍO' when 4 then 'CLIENTE SE LO LLEVA' else 'N/A' end) as Tipo, " );
			query.Append( "A.fechaCancelacion as 'F. Canc.', " );
			query.Append( "A.motivoCancelacion as 'M. Cancelacion'" );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.REMISION ) );
			query.Append( string.Format( "inner join {0} B on (A.idRemision=B.idRemision) ", Objetos.Tablas.PRODUCTO_REMISION ) );
			query.Append( string.Format( "inner join {0} C on (B.idProducto=C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			// These inner joins mean a remision is listed only when its cliente and persona rows
			// exist.
			query.Append( string.Format( "inner join {0} D on (A.idCliente=D.idCliente) ", Objetos.Tablas.CLIENTE ) );
			query.Append( string.Format( "inner join {0} E on (D.idPersona=E.idPersona) ", Objetos.Tablas.PERSONA ) );
			query.Append( "where DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			query.Append( "and A.idSucursal=@idSucursal " );
			// union all keeps duplicate rows and takes column names from the first branch, so the
			// renta branch below must keep exactly this column count and order.
			query.Append( "union all " );
			//ANDAMIOS CANCELADOS RENTA
			query.Append( "select 	A.atiende as 'U. Venta', " );
			query.Append( "A.usuarioCancelacion as 'U. Canc.', " );
			query.Append( "A.consecutivo as Folio, " );
			query.Append( "A.fechaCreacion as 'F. Creacion', " );
			query.Append( "concat(E.nombre,' ',E.apellidoPaterno,' ',E.apellidoMaterno) as Cliente, " );
			query.Append( "D.telefono as Telefono, " );
			query.Append( "C.descripcion as Producto, " );
			query.Append( "B.Cantidad as 'Cant.', " );
			query.Append( "B.importe as Monto, " );
			query.Append( "B.total as Total, " );
			// Renta rows have no tipo code, so a constant fills that position and labels the rows.
			query.Append( "'ANDAMIO' as Tipo, " );
			query.Append( "A.fechaCancelacion as 'F. Canc.', " );
			query.Append( "A.motivoCancelacion as 'M. Cancelacion' " );
			query.Append( string.Format( "from renta A ", Objetos.Tablas.RENTA ) );
			query.Append( string.Format( "inner join {0} B on (A.idRenta=B.idRenta) ", Objetos.Tablas.PRODUCTO_RENTA ) );
			query.Append( string.Format( "inner join {0} C on (B.idProducto=C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			query.Append( string.Format( "inner join {0} D on (A.idCliente=D.idCliente) ", Objetos.Tablas.CLIENTE ) );
			query.Append( string.Format( "inner join {0} E on (D.idPersona=E.idPersona) ", Objetos.Tablas.PERSONA ) );
			query.Append( "where DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			query.Append( "and A.idSucursal=@idSucursal " );

			return query;
		}

		/// <summary>
		/// Metodo que obtiene la informacion de las cancelaciones de remisiones y tickets, filtrado por sucursal
		/// </summary>
		public StringBuilder reporteTicketsRemisionesCancelaciones(bool detallado)
		{
			// Stacks three branches (remision, renta, ticket), each ending in a 'Tipo Canc.'
			// column. When detallado is false, the whole union is wrapped in a grouping query.
			StringBuilder query = new StringBuilder();

			query.Append( "select 	A.atiende as 'U. Venta'," );
			query.Append( "A.usuarioCancelacion as 'U. Canc.', " );
			query.Append( "A.consecutivo as Folio, " );
			query.Append( "A.fechaCreacion as 'F. Creacion', " );
			query.Append( "concat(E.nombre,' ',E.apellidoPaterno,' ',E.apellidoMaterno) as Cliente, " );
			query.Append( "D.telefono as Telefono, " );
			query.Append( "C.descripcion as Producto, " );
			query.Append( "B.Cantidad as 'Cant.', " );
			query.Append( "B.importe as Monto, " );
			query.Append( "B.total as Total, " );
			query.Append( "(case A.tipo when 1 then 'PEDIDO' when 2 then 'CRÉDITO' when 3 then 'NOTA SIN ENVÍO' when 4 then 'CLIENTE SE LO LLEVA' else 'N/A' end) as Tipo, " );
			query.Append( "A.fechaCancelacion as 'F. Canc.', " );
			query.Append( "A.motivoCancelacion as 'M. Cancelacion', " );
			// tipoCancelacion 0 gives CANCELACION; any other value, and NULL because it never
			// equals 0, gives AGREGADO.
			query.Append( "(case A.tipoCancelacion when 0 then 'CANCELACION' else 'AGREGADO' end ) as 'Tipo Canc.' " );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.REMISION ) );
			query.Append( string.Format( "inner join {0} B on (A.idRemision=B.idRemision) ", Objetos.Tablas.PRODUCTO_REMISION ) );
			query.Append( string.Format( "inner join {0} C on (B.idProducto=C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			query.Append( string.Format( "inner join {0} D on (A.idCliente=D.idCliente) ", Objetos.Tablas.CLIENTE ) );
			query.Append( string.Format( "inner join {0} E on (D.idPersona=E.idPersona) ", Objetos.Tablas.PERSONA ) );
			query.Append( "where DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			query.Append( "and A.idSucursal=@idSucursal " );
			query.Append( "union all " );
			//ANDAMIOS CANCELADOS RENTA
			query.Append( "select 	A.atiende as 'U. Venta', " );
			query.Append( "A.usuarioCancelacion as 'U. Canc.', " );
			query.Append( "A.consecutivo as Folio, " );
			query.Append( "A.fechaCreacion as 'F. Creacion', " );
			query.Append( "concat(E.nombre,' ',E.apellidoPaterno,' ',E.apellidoMaterno) as Cliente, " );
			query.Append( "D.telefono as Telefono, " );
			query.Append( "C.descripcion as Producto, " );
			query.Append( "B.Cantidad as 'Cant.', " );
			query.Append( "B.importe as Monto, " );
			query.Append( "B.total as Total, " );
			query.Append( "'ANDAMIO' as Tipo, " );
			query.Append( "A.fechaCancelacion as 'F. Canc.', " );
			query.Append( "A.motivoCancelacion as 'M. Cancelacion', " );
			// Renta and ticket rows are always labelled CANCELACION, since only the remision
			// branch reads tipoCancelacion.
			query.Append( "'CANCELACION' as 'Tipo Canc.' " );
			query.Append( string.Format( "from renta A ", Objetos.Tablas.RENTA ) );
			query.Append( string.Format( "inner join {0} B on (A.idRenta=B.idRenta) ", Objetos.Tablas.PRODUCTO_RENTA ) );
			query.Append( string.Format( "inner join {0} C on (B.idProducto=C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			query.Append( string.Format( "inner join {0} D on (A.idCliente=D.idCliente) ", Objetos.Tablas.CLIENTE ) );
			query.Append( string.Format( "inner join {0} E on (D.idPersona=E.idPersona) ", Objetos.Tablas.PERSONA ) );
			query.Append( "where DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			query.Append( "and A.idSucursal=@idSucursal " );
			query.Append( "union all " );
			//TICKET
			query.Append( "select 	A.atiende as 'U. Venta', " );
			query.Append( "A.usuarioCancelacion as 'U. Canc.', " );
			query.Append( "A.consecutivo as Folio, " );
			query.Append( "A.fechaCreacion as 'F. Creacion', " );
			// Tickets carry no customer, so empty strings hold the Cliente and Telefono positions
			// and keep the union aligned.
			query.Append( "'' as Cliente, " );
			query.Append( "'' as Telefono, " );
			query.Append( "C.descripcion as Producto, " );
			query.Append( "B.Cantidad as 'Cant.', " );
			query.Append( "B.importe as Monto, " );
			query.Append( "B.total as Total, " );
			query.Append( "'TICKET' as Tipo, " );
			query.Append( "A.fechaCancelacion as 'F. Canc.', " );
			query.Append( "A.motivoCancelacion as 'M. Cancelacion', " );
			query.Append( "'CANCELACION' as 'Tipo Canc.' " );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.TICKET ) );
			query.Append( string.Format( "inner join {0} B on (A.idTicket=B.idTicket and A.idSucursal=B.idSucursal) ", Objetos.Tablas.PRODUCTO_TICKET ) );
			query.Append( string.Format( "inner join {0} C on (B.idProducto=C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			query.Append( "where DATE_FORMAT(A.fechaCancelacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			query.Append( "and A.idSucursal=@idSucursal " );

			// The Insert at position 0 must come after the last Append, because the derived table
			// has to enclose the complete three-branch union.
			if ( !detallado )
			{
				// The outer list has nine columns. group by 1,2,3,4,5,7,8,9 refers to their
				// positions and skips 6, the sum. Rows that agree on user, cancel user, folio,
				// customer, phone, cancel date, reason and cancel type collapse into one row. For
				// example, a ticket with lines whose Monto is 50 and 30 yields a single row with
				// Total 80. Producto, Cant., Tipo and F. Creacion are absent from this summary.
				query.Insert( 0, "select 	`U. Venta`,`U. Canc.`, `Folio`,`Cliente`,`Telefono`,sum(`Monto`) as Total,`F. Canc.`,`M. Cancelacion`,`Tipo Canc.` from	( " );
				query.Append( " ) A group by 1,2,3,4,5,7,8,9 " );
			}



			return query;
		}

		/// <summary>
		/// Metodo que consulta la informacion de las devoluciones, filtrado por sucursal 
		/// </summary>
		public StringBuilder reporteDevoluciones()
		{
			// One row per product line of each return created in the date range at the branch,
			// ordered by creation time.
			StringBuilder query = new StringBuilder();

			query.Append( "select 	upper(A.atiende) as 'Usuario', " );
			query.Append( "A.usuarioCreacion as 'Autoriza', " );
			query.Append( "A.consecutivo as 'F. Diario', " );
			query.Append( "A.folio as 'F. Gral', " );
			query.Append( "A.FechaCreacion as Fecha, " );
			query.Append( "C.descripcion as Producto, " );
			// elemento 1 is shown as TICKET; every other value, including NULL, is shown as
			// REMISION.
			query.Append( "(case A.elemento when 1 then 'TICKET' else 'REMISION' end) as Elemento, " );
			query.Append( "A.consecutivoElemento as 'No. Ele.', " );
			query.Append( "A.fechaElemento as 'F. Elemen.', " );
			query.Append( "B.Cantidad as 'Cant.', " );
			query.Append( "B.subtotal as Monto, " );
			query.Append( "B.total as Total, " );
			// estatus 0 shows VIG and anything else shows CAN. There is no status filter, so
			// returns of both states are listed.
			query.Append( "(case A.estatus when 0 then 'VIG' else 'CAN' end) as Estatus, " );
			query.Append( "A.motivo as Motivo " );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.DEVOLUCION ) );
			query.Append( string.Format( "inner join {0} B on (A.idDevolucion=B.idDevolucion) ", Objetos.Tablas.PRODUCTO_DEVOLUCION ) );
			query.Append( string.Format( "inner join {0} C on (B.idProducto=C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			query.Append( "where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			query.Append( "and A.idSucursal=@idSucursal " );
			query.Append( "order by A.fechaCreacion " );



			return query;
		}

		/// <summary>
		/// Metodo que consulta las remisiones de un cliente en especifico
		/// </summary>
		public StringBuilder reporteRemisionesPorCliente( Int64 idCliente, Int32 idSegmentoCliente, Int64 idDomicilio, Boolean desdeInicio=false )
		{
			// Lists remisiones and rentas for a branch, narrowed by whichever of customer, segment
			// and domicile ids are positive and, unless desdeInicio is true, by creation date.
			// Both branches receive the same filters and are then sorted together.
			StringBuilder query = new StringBuilder();

			// The union is wrapped in select * from (...) A so that the final order by sorts the
			// combined rows of both branches, not just the last one.
			query.Append( "select * from (  " );
			query.Append( "select A.idRemision, A.atiende,  " );
			query.Append( "A.numeroCotizacion, " );
			query.Append( "A.consecutivo,  " );
			query.Append( "DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, " );
			query.Append( "DATE_FORMAT(A.fechaEntrega,'%d/%m/%Y') as fechaEntrega,  " );
			query.Append( "concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as cliente,  " );
			query.Append( "B.telefono,  " );
			query.Append( "A.total,  " );
			// Here tipo 1 reads REMISION and unknown codes fall to 'CLIENTE SE LO LLEVA'. The
			// estatus case has no else, so codes outside 0 to 4 come back as NULL.
			query.Append( "(case A.tipo when 1 then 'REMISION' when 2 then 'CREDITO' when 3 then 'NOTA SIN ENVIO' else 'CLIENTE SE LO LLEVA' end) as tipo,  " );
			query.Append( "(case A.estatus when 0 then 'GUARDADO' when 1 then 'CANCELADO' when 2 then 'COTIZACION' when 3 then 'PAGADO' when 4 then 'PAGADO PARCIAL' end) as estatus, " );
			query.Append( "D.descripcion as segmento, " );
			query.Append( "concat(E.calle,', #',E.numero,', ',F.descripcion,', ',G.descripcion) as direccion, " );
			// The left join to the zona table, combined with ifnull, keeps remisiones whose
			// colonia has no zone for this branch and shows an empty zona for them.
			query.Append( "(case A.envioExpress when 0 then 'NO' else 'SI' end) as esExpress, A.canal, ifnull(I.zona,'') as zona " );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.REMISION ) );
			query.Append( string.Format( "inner join {0} B on (A.idCliente=B.idCliente) ", Objetos.Tablas.CLIENTE ) );
			query.Append( string.Format( "inner join {0} C on (B.idPersona=C.idPersona) ", Objetos.Tablas.PERSONA ) );
			query.Append( string.Format( "inner join {0} D on (B.idSegmentoCliente=D.idSegmentoCliente) ", Objetos.Tablas.SEGMENTO_CLIENTE ) );
			query.Append( string.Format( "inner join {0} E on (A.idDomicilio=E.idDomicilio) ", Objetos.Tablas.DOMICILIO ) );
			query.Append( string.Format( "inner join {0} F on (E.idColonia=F.idColonia) ", Objetos.Tablas.COLONIA ) );
			query.Append( string.Format( "inner join {0} G on (F.idMunicipio=G.idMunicipio) ", Objetos.Tablas.MUNICIPIO ) );
			// estado adds no column, but as an inner join it still drops rows whose municipio has
			// no matching estado.
			query.Append( string.Format( "inner join {0} H on (H.idEstado=G.idEstado) ", Objetos.Tablas.ESTADO ) );
			query.Append( string.Format( "left join {0} I on (I.idColonia=F.idColonia and A.idSucursal=I.idSucursal) ", Objetos.Tablas.ZONA_COLONIA ) );
			// where 1=1 lets every optional filter below begin with "and", whichever of them are
			// added.
			query.Append( "where 1=1 " );
			// With desdeInicio true the date range is omitted, so all dates are returned and
			// @fechaInicio and @fechaFin need not be bound.
			if ( !desdeInicio )
			{
				query.Append( "and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			}
			// A filter is added only for a positive id; zero or a negative value means no filter
			// on that field. The id is written as digits, for example idCliente 15 gives "and
			// A.idCliente=15".
			if ( idCliente > 0 )
			{
				query.Append( string.Format( "and A.idCliente={0} ", idCliente ) );
			}
			if ( idSegmentoCliente > 0 )
			{
				query.Append( string.Format( "and B.idSegmentoCliente={0} ", idSegmentoCliente ) );
			}
			if ( idDomicilio > 0 )
			{
				query.Append( string.Format( "and A.idDomicilio={0} ", idDomicilio ) );
			}
			// The branch filter is always present, so @idSucursal must be bound in every mode.
			query.Append( "and A.idSucursal=@idSucursal " );
			// The renta branch repeats the same optional filters; a change to one branch's filters
			// has to be made in both to keep the two sets of rows consistent.
			query.Append( " union all " );
			//QUERY DE ANDAMIOS
			query.Append( "select 	A.idRenta, A.atiende,  " );
			query.Append( "0 as numeroCotizacion,  " );
			query.Append( "A.consecutivo,  " );
			query.Append( "DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion,  " );
			// A renta's fechaInicio fills the fechaEntrega column, and numeroCotizacion and canal
			// are fixed at 0, so all columns line up with the remision branch.
			query.Append( "DATE_FORMAT(A.fechaInicio,'%d/%m/%Y') as fechaEntrega,  " );
			query.Append( "concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as cliente,  " );
			query.Append( "B.telefono,  " );
			query.Append( "A.total,  " );
			query.Append( "'ANDAMIO' as tipo,  " );
			query.Append( "(case A.estatus when 0 then 'GUARDADO' when 1 then 'CANCELADO' when 2 then 'COTIZACION' when 3 then 'PAGADO' when 4 then 'PAGADO PARCIAL' end) as estatus,  " );
			query.Append( "D.descripcion as segmento,  " );
			query.Append( "concat(E.calle,', #',E.numero,', ',F.descripcion,', ',G.descripcion) as direccion,  " );
			query.Append( "(case A.envioExpress when 0 then 'NO' else 'SI' end) as esExpress,0 as canal, ifnull(I.zona,'') as zona " );
			query.Append( "from 	renta A  " );
			query.Append( "inner 	join cliente B on (A.idCliente=B.idCliente)  " );
			query.Append( "inner 	join persona C on (B.idPersona=C.idPersona)  " );
			query.Append( "inner 	join segmentocliente D on (B.idSegmentoCliente=D.idSegmentoCliente)  " );
			query.Append( "inner 	join domicilio E on (A.idDomicilio=E.idDomicilio)  " );
			query.Append( "inner 	join colonia F on (E.idColonia=F.idColonia)  " );
			query.Append( "inner 	join municipio G on (F.idMunicipio=G.idMunicipio)  " );
			query.Append( "inner 	join estado H on (H.idEstado=G.idEstado)  " );
			query.Append( string.Format( "left join {0} I on (I.idColonia=F.idColonia and A.idSucursal=I.idSucursal) ", Objetos.Tablas.ZONA_COLONIA ) );
			query.Append( "where 	1=1 " );
			if ( !desdeInicio )
			{
				query.Append( "and DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin  " );
			}
			if ( idCliente > 0 )
			{
				query.Append( string.Format( "and A.idCliente={0} ", idCliente ) );
			}
			if ( idSegmentoCliente > 0 )
			{
				query.Append( string.Format( "and B.idSegmentoCliente={0} ", idSegmentoCliente ) );
			}
			if ( idDomicilio > 0 )
			{
				query.Append( string.Format( "and A.idDomicilio={0} ", idDomicilio ) );
			}
			query.Append( "and A.idSucursal=@idSucursal " );
			query.Append( ") A  " );
			// Sorting by consecutivo descending puts the highest folio first, interleaving
			// remisiones and rentas by their own numbering.
			query.Append( "order by A.consecutivo desc" );

			return query;
		}

		/// <summary>
		/// Metodo que consulta las remisiones por producto ingresado
		/// </summary>
		public StringBuilder reportePorProductoRemisiones( Int64 idProducto, Int32 idLinea )
		{
			// One row per product line of remisiones created in the range, optionally narrowed to
			// a single product and/or line (Familia), ordered by creation time.
			StringBuilder query = new StringBuilder();

			query.Append( "select	A.atiende as Atiende,  " );
			query.Append( "A.consecutivo as Folio,  " );
			query.Append( "A.FechaCreacion as Fecha,  " );
			query.Append( "concat(E.nombre,' ',E.apellidoPaterno,' ',E.apellidoMaterno) as Cliente,  " );
			query.Append( "C.telefono as Telefono,  " );
			query.Append( "D.codigoInterno as Codigo,  " );
			query.Append( "D.descripcion as Producto,  " );
			query.Append( "B.Cantidad,  " );
			query.Append( "B.precio as 'P. Venta',  " );
			query.Append( "B.total as Total,  " );
			query.Append( "(case A.tipo when 1 then 'REMISION' when 2 then 'CREDITO' when 3 then 'NOTA SIN ENVIO' else 'CLIENTE SE LO LLEVA' end) as Tipo,  " );
			query.Append( "F.descripcion as Familia " );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.REMISION ) );
			query.Append( string.Format( "inner	join {0} B on (A.idRemision=B.idRemision) ", Objetos.Tablas.PRODUCTO_REMISION ) );
			query.Append( string.Format( "inner	join {0} C on (A.idCliente=C.idCliente) ", Objetos.Tablas.CLIENTE ) );
			query.Append( string.Format( "inner	join {0} D on (B.idProducto=D.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			query.Append( string.Format( "inner	join {0} E on (E.idPersona=C.idPersona) ", Objetos.Tablas.PERSONA ) );
			query.Append( string.Format( "inner	join {0} F on (F.idLinea=D.idLinea) ", Objetos.Tablas.LINEA ) );
			query.Append( "where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			// As in the customer report, only positive ids add a filter, so passing 0 for both
			// lists every product sold in the branch.
			if ( idProducto > 0 )
			{
				query.Append( string.Format( "and D.idProducto={0} ", idProducto ) );
			}
			if ( idLinea > 0 )
			{
				query.Append( string.Format( "and D.idLinea={0} ", idLinea ) );
			}
			query.Append( " and A.idSucursal=@idSucursal " );
			// Remisiones with a consecutivo of zero or below are excluded. There is no estatus
			// condition, so remisiones in any status remain.
			query.Append( " and A.consecutivo>0 " );
			query.Append( "order by A.fechaCreacion " );

			return query;
		}

		/// <summary>
		/// Metodo que consulta las traspasos de un producto
		/// </summary>
		public StringBuilder reportePorProductoTraspasos( Int64 idProducto, Int32 idLinea, Boolean verProductos )
		{
			// verProductos chooses between a grouped summary per product and destination branch
			// and a detail list with one row per transfer line.
			StringBuilder query = new StringBuilder();

			if ( verProductos )
			{
				// Price and total use the product's current precioVenta from the producto table,
				// not a price stored on the transfer line.
				query.Append( "select 	C.codigoInterno as Codigo, C.descripcion as Producto, sum(B.cantidad) as Cantidad, C.precioVenta as 'P. Venta', " );
				// Each line's amount is rounded to two decimals before summing. For example, two
				// transfers of one product to the same destination, 2 and 3 units at 12.50, give
				// Cantidad 5 and Total 25.00 + 37.50 = 62.50.
				query.Append( "sum(round((B.cantidad*C.precioVenta),2)) as Total, 'TRASPASO' as Tipo, D.descripcion as Familia, E.descripcion as Origen, F.descripcion as Destino " );
				query.Append( string.Format( "from {0} A ", Objetos.Tablas.TRASPASO ) );
				query.Append( string.Format( "inner join {0} B on (A.idTraspaso = B.idTraspaso) ", Objetos.Tablas.PRODUCTO_TRASPASO ) );
				query.Append( string.Format( "inner join {0} C on (B.idProducto = C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
				query.Append( string.Format( "inner join {0} D on (D.idLinea=C.idLinea) ", Objetos.Tablas.LINEA ) );
				query.Append( string.Format( "inner join {0} E on (E.idSucursal=A.idSucursalOrigen) ", Objetos.Tablas.SUCURSAL ) );
				query.Append( string.Format( "inner join {0} F on (F.idSucursal=A.idSucursalDestino) ", Objetos.Tablas.SUCURSAL ) );
				query.Append( "where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
				if ( idProducto > 0 )
				{
					query.Append( string.Format( "and C.idProducto={0} ", idProducto ) );
				}
				if ( idLinea > 0 )
				{
					query.Append( string.Format( "and D.idLinea={0} ", idLinea ) );
				}
				// Matching on idSucursalOrigen lists only transfers sent from this branch, not
				// those it received.
				query.Append( "and A.idSucursalOrigen=@idSucursal " );
				// Rows are grouped by product and destination, so the same product sent to two
				// branches appears twice.
				query.Append( "group by B.idProducto,A.idSucursalDestino " );
				query.Append( "order by C.descripcion; " );
			}
			else
			{
				// Detail mode reads the attending user from atendio, while the other reports in
				// this class use atiende.
				query.Append( "select 	A.atendio as Atiende, A.consecutivo as Folio, A.fechaCreacion as Fecha, C.codigoInterno as Codigo, C.descripcion as Producto, B.Cantidad, C.precioVenta as 'P. Venta', " );
				// Origen and Destino show the branch abreviatura here, whereas the grouped mode
				// shows the descripcion.
				query.Append( "round((B.cantidad*C.precioVenta),2) as Total, 'TRASPASO' as Tipo, D .descripcion as Familia, E.abreviatura as Origen, F.abreviatura as Destino " );
				query.Append( string.Format( "from {0} A ", Objetos.Tablas.TRASPASO ) );
				query.Append( string.Format( "inner join {0} B on (A.idTraspaso = B.idTraspaso) ", Objetos.Tablas.PRODUCTO_TRASPASO ) );
				query.Append( string.Format( "inner join {0} C on (B.idProducto = C.idProducto) ", Objetos.Tablas.PRODUCTO ) );
				query.Append( string.Format( "inner join {0} D on (D.idLinea=C.idLinea) ", Objetos.Tablas.LINEA ) );
				query.Append( string.Format( "inner join {0} E on (E.idSucursal=A.idSucursalOrigen) ", Objetos.Tablas.SUCURSAL ) );
				query.Append( string.Format( "inner join {0} F on (F.idSucursal=A.idSucursalDestino) ", Objetos.Tablas.SUCURSAL ) );
				query.Append( "where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
				if ( idProducto > 0 )
				{
					query.Append( string.Format( "and C.idProducto={0} ", idProducto ) );
				}
				if ( idLinea > 0 )
				{
					query.Append( string.Format( "and D.idLinea={0} ", idLinea ) );
				}
				query.Append( "and A.idSucursalOrigen=@idSucursal " );
				query.Append( "order by A.fechaCreacion " );
			}

			return query;
		}

		/// <summary>
		///  Metodo que consulta la venta de un producto en ticket
		/// </summary>
		public StringBuilder reportePorProductoTickets( Int64 idProducto, Int32 idLinea )
		{
			// One row per product line of tickets created in the range, optionally narrowed by
			// product and line, ordered by creation time.
			StringBuilder query = new StringBuilder();

			query.Append( "select 	A.atiende as Atiende,  " );
			query.Append( "A.consecutivo as Folio,  " );
			query.Append( "A.FechaCreacion as Fecha,  " );
			query.Append( "C.descripcion as Producto,  " );
			query.Append( "B.Cantidad,  " );
			query.Append( "B.precio as 'P. Venta',  " );
			query.Append( "B.total as Total, " );
			query.Append( "D.descripcion as Familia " );
			query.Append( string.Format( "from {0} A ", Objetos.Tablas.TICKET ) );
			// As in the cancelled-ticket report, line items match on both ticket id and branch id.
			query.Append( string.Format( "inner	join {0} B on (A.idTicket=B.idTicket and A.idSucursal=B.idSucursal) ", Objetos.Tablas.PRODUCTO_TICKET ) );
			query.Append( string.Format( "inner	join {0} C on (C.idProducto=B.idProducto) ", Objetos.Tablas.PRODUCTO ) );
			query.Append( string.Format( "inner	join {0} D on (C.idLinea=D.idLinea) ", Objetos.Tablas.LINEA ) );
			query.Append( "where DATE_FORMAT(A.fechaCreacion,'%Y-%m-%d') between @fechaInicio and @fechaFin " );
			if ( idProducto > 0 )
			{
				// The product filter reads B.idProducto from the line item, which gives the same
				// result as filtering on C after the inner join.
				query.Append( string.Format( "and B.idProducto={0} ", idProducto ) );
			}
			if ( idLinea > 0 )
			{
				query.Append( string.Format( "and D.idLinea={0} ", idLinea ) );
			}
			// The branch filter is always applied, so @idSucursal must always be bound.
			query.Append( " and A.idSucursal=@idSucursal " );
			query.Append( "order by A.fechaCreacion " );

			return query;
		}
	}
}
