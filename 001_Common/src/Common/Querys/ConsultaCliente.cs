/*
 * Builds MySQL-style statement text for clients, their incidences, fiscal data and fiscal-data
 * e-mails, and returns each statement as a StringBuilder for the caller to run. Nothing here opens
 * a connection or binds values. The caller's command must supply every @name placeholder, and
 * table names come from the Tablas constants. The class keeps no fields, so each method stands
 * alone, can be called in any order, and returns a new builder every time. Method arguments only
 * choose which clauses are appended; the e-mail insert is the one place where entity values are
 * written straight into the text.
 */
using Common.Objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common.ValueObjects;
using Common.Entities;

namespace Common.Querys
{
    public class ConsultaCliente
    {
        //2016-05-12: Metodo para listar el catalogo de clientes.
        public StringBuilder listaClientes(Boolean aplicaCredito)
        {
            // Lists active clients. Each client is joined to its person and segment, optionally to
            // an employee link, and to a per-person aggregate of domicile names. Every value in
            // the text is a constant, so the caller binds no parameters.
            StringBuilder sql = new StringBuilder();
            sql.Append("select A.idCliente, ");
            // Type 'F' builds the name from three parts, and any other type uses nombre alone.
            // MySQL concat yields NULL if any part is NULL, so a missing apellidoMaterno leaves
            // cliente NULL.
            sql.Append("case B.tipoPersona ");
            sql.Append("when 'F' then ");
            sql.Append("concat(B.nombre, ' ', B.apellidoPaterno, ' ', B.apellidoMaterno) ");
            sql.Append("else ");
            sql.Append("B.nombre ");
            sql.Append("end as cliente, ");
            sql.Append("A.telefono, A.celular, B.rfc, A.correo, A.idPersona, A.aplicaCredito, A.creditoMaximo, ");
            sql.Append("C.descripcion as segmento, ");
            // Dates come back as text, day first with 24-hour time. For example, the 5th of month
            // 3 at 14:07:09 becomes 05/03/yyyy 14:07:09, so callers must parse strings rather than
            // read date columns.
            sql.Append("DATE_FORMAT(A.fechaCreacion,'%d/%m/%Y %H:%i:%s') as fechaCreacion, ");
            sql.Append("A.usuarioCreacion, ");
            sql.Append("DATE_FORMAT(A.fechaModificacion,'%d/%m/%Y %H:%i:%s') as fechaModificacion, ");
            // idEmpleado is 0 when the client has no row in the employee link. If several rows
            // exist, the client appears once per link.
            sql.Append("A.usuarioModificacion, ifnull(D.idEmpleado, 0) as idEmpleado, ");
            sql.Append("nombreDomicilio ");
            sql.Append(string.Format("from {0} A ", Tablas.CLIENTE));
            sql.Append(string.Format("inner join {0} B on A.idPersona=B.idPersona ", Tablas.PERSONA));
            sql.Append(string.Format("inner join {0} C on A.idSegmentoCliente=C.idSegmentoCliente ", Tablas.SEGMENTO_CLIENTE));
            // This is a left join so that clients without an assigned employee still appear.
            sql.Append(string.Format("left join {0} D on A.idCliente=D.idCliente ", Tablas.EMPLEADO_CLIENTE));
            // Subquery E returns one row per idPersona. Because of that, joining it cannot
            // multiply client rows. Clients with no qualifying domicile get NULL nombreDomicilio.
            sql.Append("left \tjoin  ");
            sql.Append("( ");
            sql.Append("select \tidPersona,  ");
            // Joins every qualifying domicile's cliente text with single spaces. For example, the
            // values "Ana" and "Luis" produce "Ana Luis".
            sql.Append("GROUP_CONCAT(cliente separator ' ') as nombreDomicilio  ");
            sql.Append(string.Format("from \t{0}  ", Tablas.DOMICILIO));
            // Skips domiciles whose cliente is NULL, empty or only spaces, so the aggregate never
            // contains blank entries.
            sql.Append("where \tlength(trim(ifnull(cliente,'')))>0  ");
            sql.Append("and \tactiva=1  ");
            sql.Append("and \torigenDomicilio=15  ");
            sql.Append("group\tby idPersona  ");
            sql.Append(") E on (B.idPersona=E.idPersona)  ");
            // Only clients with estatus 1 are listed. The same filter appears in the phone
            // lookups.
            sql.Append("where A.estatus=1 ");
            // When true, only clients marked for credit remain. When false, all active clients are
            // returned whatever their credit flag.
            if (aplicaCredito)
            {
                sql.Append("and A.aplicaCredito=1 ");
            }
            // Sorts by the second select column, the computed cliente name. Reordering the select
            // list changes the sort.
            sql.Append("order by 2");

            return sql;
        }

        //2016-05-12: Metodo para actualizar la informacion en base de datos de un cliente.
        public StringBuilder actualizarCliente()
        {
            // Overwrites every listed column from parameters, so the caller must bind current
            // values even for fields it does not change. idPersona and the creation audit columns
            // are never touched.
            StringBuilder sql = new StringBuilder();
            sql.Append(String.Format("update {0} ", Tablas.CLIENTE));
            sql.Append("set telefono=@telefono, ");
            sql.Append("celular=@celular, ");
            sql.Append("recibe=@recibe, ");
            sql.Append("alerta=@alerta, ");
            sql.Append("idSegmentoCliente=@idSegmentoCliente, ");
            sql.Append("correo=@correo, ");
            sql.Append("estatus=@estatus, ");
            sql.Append("fechaModificacion=@fechaModificacion, ");
            sql.Append("usuarioModificacion=@usuarioModificacion, ");
            sql.Append("aplicaCredito=@aplicaCredito, ");
            sql.Append("creditoMaximo=@creditoMaximo ");
            sql.Append("where idCliente=@idCliente");
            return sql;
        }

        public StringBuilder buscarClientePorTelefono()
        {
            StringBuilder sql = new StringBuilder();
            // Compares trimmed stored numbers with @telefono as given, so the caller should pass
            // it already trimmed. A number can match either phone column, and several active
            // clients can come back for one number.
            sql.Append(String.Format("select idCliente from {0} where (trim(telefono)=@telefono or trim(celular)=@telefono ) and estatus=1", Tablas.CLIENTE));
            return sql;
        }

        public StringBuilder buscarClientePorTelefonoValidacion()
        {
            // Returns phone, name and address text for active clients matching the phone. The
            // inner joins to domicile and colonia drop clients without an address, and yield one
            // row per address when there are several.
            StringBuilder sql = new StringBuilder();
            sql.Append("select \tA.telefono, A.celular, ");
            // Unlike listaClientes, the name is always built from three parts whatever tipoPersona
            // is.
            sql.Append("concat(B.nombre,' ',B.apellidoPaterno,' ',B.apellidoMaterno) as cliente, ");
            sql.Append("concat(C.calle,' ',C.numero,', ', D.descripcion) as domicilio ");
            sql.Append(string.Format ("from \t{0} A ",Tablas.CLIENTE));
            sql.Append(string.Format ("inner\tjoin {0} B on (A.idPersona=B.idPersona) ",Tablas.PERSONA));
            sql.Append(string.Format ("inner\tjoin {0} C on (A.idPersona=C.idPersona) ",Tablas.DOMICILIO));
            sql.Append(string.Format ("inner\tjoin {0} D on (C.idColonia=D.idColonia) ",Tablas.COLONIA));
            sql.Append("where \t(trim(A.telefono)=@telefono or trim(A.celular)=@telefono) ");
            sql.Append("and \tA.estatus=1; ");
            return sql;
        }

        public StringBuilder clientePorId()
        {
            // Returns raw columns with unformatted dates. There is no estatus filter, so inactive
            // clients are found too.
            StringBuilder sql = new StringBuilder();
            sql.Append("select idCliente, telefono, celular, recibe, alerta, correo, estatus, aplicaCredito, creditoMaximo, ");
            sql.Append("usuarioCreacion, fechaCreacion, usuarioModificacion, fechaModificacion, idPersona ");
            sql.Append(string.Format("from {0} ", Tablas.CLIENTE));
            sql.Append("where idCliente=@idCliente");
            return sql;
        }

        public StringBuilder guardarIncidencia()
        {
            // The id is part of the insert, so the caller must generate idIncidenciaCliente
            // beforehand. The thirteen columns and thirteen values must stay in the same order.
            // sucursalEstatus is not inserted; it is first set by actualizarIncidencia.
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("insert into {0} " +
                "(idIncidenciaCliente,idCliente,estatus,tipo,consecutivoRemision,monto,descripcion,idSucursal,fechaCreacion,usuarioCreacion,fechaModificacion,usuarioModificacion,comentarioEstatus)" +
                "values(@idIncidenciaCliente,@idCliente,@estatus,@tipo,@consecutivoRemision,@monto,@descripcion,@idSucursal,@fechaCreacion,@usuarioCreacion,@fechaModificacion,@usuarioModificacion,@comentarioEstatus)"
                , Tablas.INCIDENCIA_CLIENTE));
            return sql;
        }

        public StringBuilder actualizarIncidencia()
        {
            StringBuilder sql = new StringBuilder();
            // Changes only status, status comment, status branch and the modification audit.
            // Amount, type and description stay as inserted.
            sql.Append(string.Format("update {0} set estatus=@estatus, fechaModificacion=@fechaModificacion, usuarioModificacion=@usuarioModificacion, comentarioEstatus=@comentarioEstatus, sucursalEstatus=@sucursalEstatus where idIncidenciaCliente=@idIncidenciaCliente ", Tablas.INCIDENCIA_CLIENTE));
            return sql;
        }

        public StringBuilder registrarDatosFiscales()
        {
            StringBuilder sql = new StringBuilder();
            // The caller supplies idDatosFiscales. The column list and the values list pair up by
            // position, so a column added to one must be added to the other at the same place.
            sql.Append(string.Format("insert into {0} " +
                "(idDatosFiscales" +
                ",idCliente" +
                ",nombreRazonSocial" +
                ",rfc" +
                ",idPais" +
                ",idEstado" +
                ",idMunicipio" +
                ",idCiudad" +
                ",colonia" +
                ",codigoPostal" +
                ",calle" +
                ",numeroExterior" +
                ",numeroInterior" +
                ",telefono" +
                ",correo" +
                ",usuarioCreacion" +
                ",fechaCreacion" +
                ",fechaModificacion" +
                ",usuarioModificacion" +
                ",regimenFiscal" +
                ",usoCfdi) " +

                "values " +

                " (@idDatosFiscales" +
                ",@idCliente" +
                ",@nombreRazonSocial" +
                ",@rfc" +
                ",@idPais" +
                ",@idEstado" +
                ",@idMunicipio" +
                ",@idCiudad" +
                ",@colonia" +
                ",@codigoPostal" +
                ",@calle" +
                ",@numeroExterior" +
                ",@numeroInterior" +
                ",@telefono" +
                ",@correo" +
                ",@usuarioCreacion" +
                ",@fechaCreacion" +
                ",@fechaModificacion" +
                ",@usuarioModificacion" +
                ",@regimenFiscal" +
                ",@usoCfdi) ", Tablas.DATOS_FISCALES));
            return sql;
        }

        public StringBuilder actualizarDatosFiscales()
        {
            // idCliente and the creation audit are not updated, so a fiscal record stays linked to
            // the client it was inserted with.
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("update {0} ", Tablas.DATOS_FISCALES));
            sql.Append("set nombreRazonSocial=@nombreRazonSocial, ");
            sql.Append("rfc=@rfc, ");
            sql.Append("idPais=@idPais, ");
            sql.Append("idEstado=@idEstado, ");
            sql.Append("idMunicipio=@idMunicipio, ");
            sql.Append("idCiudad=@idCiudad, ");
            sql.Append("colonia=@colonia, ");
            sql.Append("codigoPostal=@codigoPostal, ");
            sql.Append("calle=@calle, ");
            sql.Append("numeroExterior=@numeroExterior, ");
            sql.Append("numeroInterior=@numeroInterior, ");
            sql.Append("telefono=@telefono, ");
            sql.Append("fechaModificacion=@fechaModificacion, ");
            sql.Append("usuarioModificacion=@usuarioModificacion, ");
            sql.Append("regimenFiscal=@regimenFiscal, ");
            sql.Append("correo=@correo, ");
            sql.Append("usoCfdi=@usoCfdi ");
            sql.Append("where idDatosFiscales=@idDatosFiscales");
            return sql;
        }

        public StringBuilder obtenerDatosFiscales(Boolean porIdDatosFiscales, Boolean porRfc)
        {
            // Returns fiscal data with country, state, municipality and city descriptions. The
            // inner joins drop records whose country, state or municipality id has no catalog row.
            // City is a left join, so an unmatched idCiudad only gives a NULL ciudad.
            StringBuilder sql = new StringBuilder();
            sql.Append("select \tA.idDatosFiscales,A.idCliente,A.nombreRazonSocial,A.rfc,A.idPais,A.idEstado,A.idMunicipio,A.idCiudad,A.colonia, ");
            sql.Append("A.codigoPostal,A.calle,A.numeroExterior,A.numeroInterior,A.telefono,A.correo,A.usuarioCreacion,A.fechaCreacion,A.fechaModificacion,A.usuarioModificacion, ");
            sql.Append("B.descripcion as pais,C.descripcion as estado,D.descripcion as municipio, A.regimenFiscal, F.descripcion as ciudad, A.usoCfdi ");
            sql.Append(string.Format("from {0} A ",Tablas.DATOS_FISCALES));
            sql.Append(string.Format("inner\tjoin {0} B on (A.idPais=B.idPais) ",Tablas.PAIS));
            sql.Append(string.Format("inner\tjoin {0} C on (A.idEstado=C.idEstado) ",Tablas.ESTADO));
            sql.Append(string.Format("inner\tjoin {0} D on (A.idMunicipio=D.idMunicipio) ",Tablas.MUNICIPIO));
            sql.Append(string.Format("left\tjoin {0} F on (A.idCiudad=F.idCiudad) ",Tablas.CIUDAD));
            // The constant condition lets every branch below start its filter with "and".
            sql.Append("where 1=1 ");
            // porIdDatosFiscales wins over porRfc. (true, any) filters by @idDatosFiscales.
            // (false, true) filters by @rfc. (false, false) returns every record of @idCliente.
            if (!porIdDatosFiscales)
            {
                if (porRfc)
                {
                    sql.Append("and A.rfc=@rfc ");
                    // There is no order by, so when several records share an RFC the database
                    // picks which single row is returned.
                    sql.Append("limit 1 ");
                }
                else
                { 
                    sql.Append("and A.idCliente=@idCliente ");
                }
            }
            else
            {
                sql.Append("and A.idDatosFiscales=@idDatosFiscales ");
            }
            return sql;
        }

        public StringBuilder actualizarRegimenFiscal()
        {
            // Touches only regime and CFDI use. fechaModificacion and usuarioModificacion keep
            // their previous values.
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("update {0} ",Tablas.DATOS_FISCALES));
            sql.Append("set regimenFiscal=@regimenFiscal, ");
            sql.Append("usoCfdi=@usoCfdi ");
            sql.Append("where idDatosFiscales=@idDatosFiscales ");
            return sql;
        }

        public StringBuilder catalogoDatosFiscales()
        {
            // Lists all fiscal records alphabetically by legal name. Here city is an inner join,
            // so records whose idCiudad has no match are left out, even though
            // obtenerDatosFiscales would still return them.
            StringBuilder sql = new StringBuilder();
            sql.Append("select distinct A.idDatosFiscales,A.idCliente,A.nombreRazonSocial,A.rfc,A.colonia, ");
            // idCliente 0 marks a record not tied to a client and shows 'No'. Any other id shows
            // 'Si', even if that client row no longer exists.
            sql.Append("A.codigoPostal,A.calle,A.numeroExterior,A.numeroInterior,A.telefono,A.correo, (case A.idCliente when 0 then 'No' else 'Si' end) as esCliente, ");
            // For records with no matching client or person, the left joins give NULLs, and concat
            // then yields a NULL name.
            sql.Append("trim(concat(H.nombre, ' ', H.apellidoPaterno, ' ', H.apellidoMaterno)) as cliente, ");
            // Assembles street, exterior and trimmed interior number, colonia, municipality and
            // state in that order. For example, calle "Juárez", exterior 12 and interior "" give
            // "Juárez, 12 , …".
            sql.Append("concat(A.calle,', ',A.numeroExterior,' ',trim(A.numeroInterior),', ',A.colonia,', ',D.descripcion,', ',C.descripcion) as direccion ");
            sql.Append(string.Format("from {0} A ",Tablas.DATOS_FISCALES));
            sql.Append(string.Format("inner\tjoin {0} B on (A.idPais=B.idPais) ",Tablas.PAIS));
            sql.Append(string.Format("inner\tjoin {0} C on (A.idEstado=C.idEstado) ",Tablas.ESTADO));
            sql.Append(string.Format("inner\tjoin {0} D on (A.idMunicipio=D.idMunicipio) ",Tablas.MUNICIPIO));
            sql.Append(string.Format("inner\tjoin {0} F on (A.idCiudad=F.idCiudad) ",Tablas.CIUDAD));
            sql.Append(string.Format("left\tjoin {0} G on (A.idCliente=G.idCliente) ",Tablas.CLIENTE));
            sql.Append(string.Format("left\tjoin {0} H on (G.idPersona=H.idPersona) ",Tablas.PERSONA));
            sql.Append("where 1=1 ");
            sql.Append("order by A.nombreRazonSocial ");
            return sql;
        }

        public StringBuilder obtenerGuardarCorreosDatosFiscales(List<Common.Entities.CorreoDatosFiscales> correos, AccionesEntidad accion, string correoValidacion=null)
        {
            // accion decides the statement. Add uses correos. Update and List rely on bound
            // parameters and ignore correos. Any other action returns an empty builder.
            StringBuilder sql = new StringBuilder();
            switch (accion)
            {
                case AccionesEntidad.Add:
                    // Add builds one multi-row insert with literal values and no parameters.
                    // correos must contain at least one item for rows to follow "values".
                    List<string> values = new List<string>();
                    sql.Append(string.Format("insert into {0} (idCorreoDatosFiscales,idDatosFiscales,correo, estatus) values ", Tablas.CORREO_DATOS_FISCALES));
                    foreach (CorreoDatosFiscales correo in correos)
                    {
                        // Ids are written as numbers and estatus is always 1. Inside the quotes, a
                        // backslash is doubled and a single quote becomes two, so o'neil is
                        // written as 'o''neil'. A null correo formats as an empty string and gives
                        // ''.
                        values.Add(string.Format("({0},{1},'{2}',1)", correo.idCorreoDatosFiscales, correo.idDatosFiscales, correo.correo?.Replace("\\", "\\\\").Replace("'", "''")));
                    }
                    // The rows are joined with commas. For two e-mails the text ends in "values
                    // (..),(..);".
                    sql.Append(string.Join(",", values));
                    sql.Append(";");
                    break;
                // Changes only the address text of one e-mail row; its estatus is left as it was.
                case AccionesEntidad.Update:
                    sql.Append(string.Format("update {0} set correo=@correo where idCorreoDatosFiscales=@idCorreoDatosFiscales ", Tablas.CORREO_DATOS_FISCALES));
                    break;
                // Lists the e-mails of one fiscal record, ordered by id so the insertion order is
                // kept.
                case AccionesEntidad.List:
                    sql.Append(string.Format("select idCorreoDatosFiscales, idDatosFiscales, correo, estatus from {0} where idDatosFiscales=@idDatosFiscales ", Tablas.CORREO_DATOS_FISCALES));
                    // The extra match is added only when correoValidacion is non-null and longer
                    // than one character after trimming. For example, "a" or "  " adds no filter.
                    // The value itself is not written into the text, so the caller must still bind
                    // @correo.
                    if (correoValidacion!=null && correoValidacion.Trim().Length>1)
                    {
                        sql.Append(" and correo=@correo ");
                    }
                    sql.Append(" order by idCorreoDatosFiscales ");
                    break;
            }
            return sql;
        }
    }
}
