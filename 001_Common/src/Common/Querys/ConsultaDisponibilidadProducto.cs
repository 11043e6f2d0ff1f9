/*
 * Produces SQL text for the product availability table. guardar returns an update or an insert
 * using named parameters that the caller must bind, and catalogo returns the row list ordered by
 * id.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaDisponibilidadProducto
    {
        public StringBuilder guardar(bool actualizar = false)
        {
            StringBuilder consulta = new StringBuilder();

            if (actualizar)
            {
                consulta.Append(string.Format("update {0} set ", Tablas.DISPONIBILIDAD_PRODUCTO));
                consulta.Append("descripcion=@descripcion, ");
                consulta.Append("estatus=@estatus ");
                consulta.Append("where idDisponibilidadProducto=@idDisponibilidadProducto ");
            }
            else
            {
                consulta.Append(string.Format("insert into {0}(descripcion, estatus) ", Tablas.DISPONIBILIDAD_PRODUCTO));
                consulta.Append("values (@descripcion,@estatus) ");
            }
            return consulta;
        }

        public StringBuilder catalogo(bool soloActivos = false)
        {
            StringBuilder consulta = new StringBuilder();
            consulta.Append("select idDisponibilidadProducto, descripcion, estatus ");
            consulta.Append(string.Format("from {0} ", Tablas.DISPONIBILIDAD_PRODUCTO));
            // The always-true 1=1 lets the optional filter below begin with "and" whether or not
            // it is appended.
            consulta.Append("where 1=1 ");
            if (soloActivos)
            {
                // soloActivos keeps only rows whose estatus equals 1.
                consulta.Append("and estatus=1 ");
            }
            consulta.Append("order by idDisponibilidadProducto ");
            return consulta;
        }
    }
}
