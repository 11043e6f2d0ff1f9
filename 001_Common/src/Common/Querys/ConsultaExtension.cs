/*
 * Produces SQL text for the extension table. guardar returns an update or an insert over the same
 * six columns, catalogo a select of every row ordered by name, and eliminar a delete by id. Each
 * result is a StringBuilder whose named parameters the caller binds before running it.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaExtension
    {
        public StringBuilder guardar(bool actualizar = false)
        {
            StringBuilder consulta = new StringBuilder();

            if (actualizar)
            {
                consulta.Append(string.Format("update {0} set ", Tablas.EXTENSION));
                consulta.Append("nombre=@nombre, ");
                consulta.Append("extension=@extension, ");
                consulta.Append("horaComidaSemana=@horaComidaSemana, ");
                consulta.Append("horaComidaFin=@horaComidaFin, ");
                consulta.Append("aplicaHoraComida=@aplicaHoraComida, ");
                consulta.Append("comiendo=@comiendo ");
                consulta.Append("where idExtension=@idExtension ");
            }
            else
            {
                consulta.Append(string.Format("insert into {0}(nombre, extension, horaComidaSemana, horaComidaFin, aplicaHoraComida, comiendo) ", Tablas.EXTENSION));
                consulta.Append("values ");
                consulta.Append("(@nombre,@extension,@horaComidaSemana,@horaComidaFin,@aplicaHoraComida,@comiendo) ");
            }
            return consulta;
        }

        /// <summary>
        /// Applies no filter: every extension comes back, sorted by nombre.
        /// </summary>
        public StringBuilder catalogo()
        {
            StringBuilder consulta = new StringBuilder();
            consulta.Append("select idExtension, nombre, extension, horaComidaSemana, horaComidaFin, aplicaHoraComida, comiendo ");
            consulta.Append(string.Format("from {0} ", Tablas.EXTENSION));
            consulta.Append("order by nombre ");
            return consulta;
        }

        public StringBuilder eliminar()
        {
            StringBuilder consulta = new StringBuilder();
            // Deletes whatever rows match the bound @idExtension; no other condition applies.
            consulta.Append(string.Format("delete from {0} where idExtension=@idExtension ", Tablas.EXTENSION));
            return consulta;
        }
    }
}
