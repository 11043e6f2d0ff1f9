/*
 * Builds MySQL-style statement text for addresses: listing, updating, fetching one, searching by
 * client or by location, and looking up a colonia's zone per branch. Each method returns a new
 * StringBuilder with @name placeholders that the caller binds and runs, and table names come from
 * Tablas. The class holds no state, so the methods are independent. The only argument, in
 * actualizarDomicilio, changes which columns the update sets.
 */
using Common.Objetos;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Common.Querys
{
    public class ConsultaDomicilio
    {
        public StringBuilder domiciliosPersona()
        {
            // Returns a person's active addresses. The municipality shown is the colonia's own,
            // reached through B.idMunicipio rather than the address's idMunicipio, and addresses
            // whose colonia is missing are dropped by the inner join.
            StringBuilder sql = new StringBuilder();
            sql.Append("select A.idDomicilio, ");
            sql.Append("A.calle, ");
            sql.Append("A.numero, ");
            sql.Append("B.descripcion as colonia, ");
            sql.Append("C.descripcion as municipio, ");
            sql.Append("A.entrecalles, ");
            // parametro, flete and fleteDomingo come from the colonia, so every address in one
            // colonia reports the same values.
            sql.Append("B.parametro, ");
            sql.Append("B.flete, ");
            sql.Append("B.fleteDomingo, ");
            sql.Append("A.esPrincipal, ");
            // esEmpresa comes back as 'Si' only for value 1, and as 'No' for 0, NULL or anything
            // else. esPrincipal is returned raw.
            sql.Append("case A.esEmpresa when 1 then 'Si' else 'No' end as esEmpresa, ");
            sql.Append("A.cliente, ");
            sql.Append("A.telefono, ");
            sql.Append("A.celular, ");
            sql.Append("A.recibe, ");
            sql.Append("A.cliente, ");
            sql.Append("A.urlMaps, ");
            sql.Append("A.usuarioCreacion, ");
            sql.Append("A.fechaCreacion ");
            sql.Append(string.Format("from {0} A ",Tablas.DOMICILIO));
            sql.Append(string.Format("inner join {0} B on (A.idColonia=B.idColonia)",Tablas.COLONIA));
            sql.Append(string.Format("inner join {0} C on (B.idMunicipio=C.idMunicipio)",Tablas.MUNICIPIO));
            // Only active addresses are returned. Rows with activa set to 0 stay in the table but
            // are hidden here.
            sql.Append("where idPersona=@idPersona ");
            sql.Append("and A.activa=1");
            return sql;
        }

        public StringBuilder actualizarDomicilio(int esPrincipal)
        {
            StringBuilder sql = new StringBuilder();           
            sql.Append(string.Format("update {0} ",Tablas.DOMICILIO));
            sql.Append("set  calle=@calle, ");
            sql.Append("numero=@numero, ");
            sql.Append("idPais=@idPais, ");
            sql.Append("idEstado=@idEstado, ");
            sql.Append("idMunicipio=@idMunicipio, ");
            sql.Append("idColonia=@idColonia, ");
            sql.Append("entrecalles=@entrecalles, ");
            sql.Append("referencias=@referencias, ");
            sql.Append("tipoDomicilio=@tipoDomicilio, ");
            sql.Append("origenDomicilio=@origenDomicilio, ");
            sql.Append("usuarioModificacion=@usuarioModificacion, ");
            sql.Append("fechaModificacion=@fechaModificacion, ");            
            sql.Append("esPrincipal=@esPrincipal, ");
            sql.Append("activa=@activa, ");
            sql.Append("esEmpresa=@esEmpresa, ");
            sql.Append("urlMaps=@urlMaps, ");
            sql.Append("comentarios=@comentarios ");
            if (esPrincipal==0)
            {
                // The leading comma continues the set list, because the comentarios line above
                // ends without one.
                sql.Append(",cliente=@cliente, ");
                sql.Append("telefono=@telefono, ");
                sql.Append("celular=@celular, ");
                sql.Append("recibe=@recibe ");
            }
            sql.Append("where idDomicilio=@idDomicilio ");
            return sql;
        }

        /// <summary>
        /// Fetches one address with every column plus its catalog descriptions and colonia data.
        /// Four inner joins mean an address whose country, state, municipality or colonia id is
        /// unmatched returns no row.
        /// </summary>
        public StringBuilder selectDomicilioPorId()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append( "select\tA.idDomicilio, ");
            sql.Append( "A.calle, ");
            sql.Append( "A.numero, ");
            sql.Append( "A.idPais, ");
            sql.Append( "B.descripcion as pais, ");
            sql.Append( "A.idEstado, ");
            sql.Append( "C.descripcion as estado, ");
            sql.Append( "A.idMunicipio, ");
            sql.Append( "D.descripcion as municipio, ");
            sql.Append( "A.idColonia, ");
            sql.Append( "E.descripcion as colonia, ");
            sql.Append( "E.codigoPostal, ");
            sql.Append( "A.entrecalles, ");
            sql.Append( "A.referencias, ");
            sql.Append( "A.tipoDomicilio, ");
            sql.Append( "A.idPersona, ");
            sql.Append( "A.origenDomicilio, ");
            sql.Append( "A.usuarioCreacion, ");
            sql.Append( "A.fechaCreacion, ");
            sql.Append( "A.usuarioModificacion, ");
            sql.Append( "A.fechaModificacion, ");
            sql.Append( "A.esPrincipal, ");
            // Delivery-related colonia data such as flete, kilometros, costoKm, estatus and tipo
            // are returned alongside the address fields, so the caller gets them in one read.
            sql.Append( "E.parametro, ");
            sql.Append( "E.flete, ");
            sql.Append( "E.fleteDomingo, ");
            sql.Append( "A.activa, ");
            sql.Append( "A.esEmpresa, ");
            sql.Append( "A.cliente, ");
            sql.Append( "A.telefono, ");
            sql.Append( "A.celular, ");
            sql.Append( "A.recibe, ");
            sql.Append( "A.urlMaps, ");
            sql.Append( "A.comentarios, ");
            sql.Append("E.kilometros, ");
            sql.Append("E.costoKm, ");
            sql.Append("E.estatus, ");
            sql.Append("E.tipo ");
            sql.Append(string.Format( "from {0} A ",Tablas.DOMICILIO));
            sql.Append(string.Format( "inner join {0} B on (A.idPais=B.idPais) ",Tablas.PAIS));
            sql.Append(string.Format("inner join {0} C on (A.idEstado=C.idEstado) ",Tablas.ESTADO));
            sql.Append(string.Format("inner join {0} D on (A.idMunicipio=D.idMunicipio) ",Tablas.MUNICIPIO));
            sql.Append(string.Format("inner join {0} E on (A.idColonia=E.idColonia) ",Tablas.COLONIA));
            sql.Append("where A.idDomicilio=@idDomicilio");           
            return sql;
        }

        /// <summary>
        /// Lists active addresses of active clients, one row per address, with the client name
        /// built by person type as in the client list.
        /// </summary>
        public StringBuilder clienteDomicilio()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("select A.idDomicilio, ");
            sql.Append("case D.tipoPersona when 'F' then concat(D.nombre, ' ', D.apellidoPaterno, ' ', D.apellidoMaterno) else D.nombre end as cliente, ");
            sql.Append("A.calle, ");
            sql.Append("A.numero, ");
            sql.Append("B.descripcion as colonia, ");
            sql.Append("C.descripcion as municipio, ");
            sql.Append("A.entrecalles, ");
            sql.Append("B.parametro, ");
            sql.Append("B.flete, ");
            sql.Append("B.fleteDomingo, ");
            sql.Append("A.esPrincipal, ");
            sql.Append("case A.esEmpresa when 1 then 'Si' else 'No' end as esEmpresa ");
            sql.Append(string.Format("from persona D ",Tablas.PERSONA));
            // Putting estatus=1 in an inner join's condition filters out persons whose client row
            // is inactive or missing.
            sql.Append(string.Format("inner join {0} E on (D.idPersona=E.idPersona and E.estatus=1) ",Tablas.CLIENTE));
            sql.Append(string.Format("inner join {0} A on (D.idPersona=A.idPersona) ",Tablas.DOMICILIO));
            sql.Append(string.Format("inner join {0} B on (A.idColonia=B.idColonia) ",Tablas.COLONIA));
            sql.Append(string.Format("inner join {0} C on (B.idMunicipio=C.idMunicipio) ",Tablas.MUNICIPIO));
            sql.Append("where 1=1 ");
            sql.Append("and A.activa=1 ");
            // Sorts by the second column, the computed client name.
            sql.Append("order by 2 asc ");
            return sql;
        }

        /// <summary>
        /// Finds active addresses of origin 15 in the same state, municipality and colonia, to
        /// compare with a new address. There is no filter on street or number, so every address in
        /// that colonia is returned.
        /// </summary>
        public StringBuilder domiciliosSimilares()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("select A.idDomicilio, concat(A.calle,', ',A.numero) as domicilioCalleNumero, ");
            sql.Append("concat(A.calle,', ',A.numero,', ',A.entrecalles,', ',A.referencias) as domicilioCompleto, ");
            sql.Append("C.idCliente, concat(B.nombre,' ',B.apellidoPaterno,' ',B.apellidoMaterno) as cliente, ");
            // 'Si' means the client has at least one incidence with estatus 0 and tipo 1. Several
            // such incidences repeat the address row once per incidence.
            sql.Append("(case when D.idCliente is null then 'No' else 'Si' end) as incidencia, ");
            sql.Append("C.telefono ");
            sql.Append(string.Format("from {0} A ",Tablas.DOMICILIO));
            sql.Append(string.Format("inner join {0} B on (A.idPersona=B.idPersona) ",Tablas.PERSONA)); 
            sql.Append(string.Format("inner join {0} C on (B.idPersona=C.idPersona) ",Tablas.CLIENTE));
            sql.Append(string.Format("left\tjoin {0} D on (C.idCliente=D.idCliente and D.estatus=0 and D.tipo=1) ",Tablas.INCIDENCIA_CLIENTE));
            sql.Append("where A.origenDomicilio = 15 ");
            sql.Append("and activa=1 ");
            sql.Append("and idEstado=@idEstado ");
            sql.Append("and idMunicipio=@idMunicipio ");
            sql.Append("and idColonia=@idColonia ");
            return sql;
        }

        /// <summary>
        /// Returns the zone rows of a colonia for one branch. If no row exists for that pair the
        /// result is empty, so callers must handle a missing zone.
        /// </summary>
        public StringBuilder obtenerZona()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("select idZonaColonia, idColonia, zona, idSucursal ");
            sql.Append(string.Format("from {0}  ",Tablas.ZONA_COLONIA));
            sql.Append("where idColonia = @idColonia ");
            sql.Append("and idSucursal=@idSucursal ");
            return sql;
        }

    }
}
