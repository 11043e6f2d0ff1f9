/*
 * Builds SQL text for the colonia table, its distance-range parameter table and its per-idSucursal
 * zone table, returning each statement in a new StringBuilder without running it. Every method
 * starts from an empty builder, so calls share no state and can be made in any order. Values are
 * named @ placeholders that the caller must bind, and table names come from Objetos.Tablas. A
 * caller can read a colonia list, look up the parameter row whose km range covers a distance, and
 * then insert or update that colonia's zone for one idSucursal.
 */
using System.Text;

namespace Common.Querys
{
    public class ConsultaColonia
    {
        public StringBuilder listaColonias(int idMunicipio)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select A.idColonia, A.descripcion, A.parametro, A.flete, a.fleteDomingo, A.estatus, B.descripcion as municipio, A.codigoPostal,kilometros, costoKm, A.tipo, C.zona ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.COLONIA));
            query.Append(string.Format("inner join {0} B on (A.idMunicipio=B.idMunicipio)", Objetos.Tablas.MUNICIPIO));
            // The left join keeps colonias that have no zone row for the given @idSucursal, with a
            // null zona. @idSucursal must be bound on every call even though it sits in the join
            // and not the where clause.
            query.Append(string.Format("left join {0} C on (A.idColonia=C.idColonia and C.idSucursal=@idSucursal) ", Objetos.Tablas.ZONA_COLONIA));

            // When idMunicipio is 0 or negative, no filter is added and colonias of every
            // municipio are listed, so @idMunicipio is then not needed.
            if (idMunicipio > 0) query.Append("where B.idMunicipio=@idMunicipio ");

            query.Append("order by A.descripcion");

            return query;
        }

        /// <summary>
        /// Overwrites every listed column, so the caller must bind all of them, not only the
        /// changed ones; idColonia is the key and is itself never changed.
        /// </summary>
        public StringBuilder actualizarColonia()
        {
            StringBuilder query = new StringBuilder();

            query.Append(string.Format("update {0} ", Objetos.Tablas.COLONIA));
            query.Append("set  descripcion=@descripcion, ");
            query.Append("idPais=@idPais, ");
            query.Append("idEstado=@idEstado, ");
            query.Append("idMunicipio=@idMunicipio, ");
            query.Append("codigoPostal=@codigoPostal, ");
            query.Append("parametro=@parametro, ");
            query.Append("flete=@flete, ");
            query.Append("fleteDomingo=@fleteDomingo, ");
            query.Append("estatus=@estatus, ");
            query.Append("fechaModificacion=@fechaModificacion, ");
            query.Append("usuarioModificacion=@usuarioModificacion, ");
            query.Append("kilometros=@kilometros, ");
            query.Append("costoKm=@costoKm, ");
            query.Append("tipo=@tipo ");
            query.Append("where idColonia=@idColonia");
            return query;
        }

        public StringBuilder parametrosColonia()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select idParametroColonia,kmInicial,kmFinal,costoKM,parametro,envio,envioDomingoFestivo,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.PARAMETRO_COLONIA));
            // Rows come back in ascending kmInicial order, so the km ranges read in sequence.
            query.Append("order by kmInicial ASC");
            return query;
        }

        public StringBuilder obtenerParametroEnvio()
        {
            StringBuilder query = new StringBuilder();
            query.Append("select idParametroColonia,kmInicial,kmFinal,costoKM,parametro,envio,envioDomingoFestivo,usuarioCreacion,fechaCreacion,usuarioModificacion,fechaModificacion ");
            query.Append(string.Format("from {0} A ", Objetos.Tablas.PARAMETRO_COLONIA));
            // between is inclusive at both ends: with ranges 0–10 and 10–20, @kilometros = 10
            // matches both rows, and a distance no range covers returns no row.
            query.Append("where @kilometros between kmInicial and kmFinal ");
            return query;
        }

        public StringBuilder validarAltaEditaZona(bool insertar)
        {
            StringBuilder query = new StringBuilder();

            // insertar true builds an insert with three placeholders; false builds an update keyed
            // on @idZonaColonia.
            if (insertar)
            {
                query.Append(string.Format("insert into {0} (idColonia, zona, idSucursal) values ", Objetos.Tablas.ZONA_COLONIA));
                query.Append("(@idColonia, @zona, @idSucursal) ");
            }
            else
            {
                query.Append(string.Format("update {0} set ", Objetos.Tablas.ZONA_COLONIA));
                query.Append("zona=@zona, ");
                query.Append("idSucursal=@idSucursal ");
                query.Append("where idZonaColonia = @idZonaColonia ");
                // Because the filter also requires the same idSucursal, setting idSucursal leaves
                // it unchanged, and an id that belongs to another idSucursal updates nothing.
                query.Append("and idSucursal = @idSucursal ");
            }            

            return query;
        }
    }
}
