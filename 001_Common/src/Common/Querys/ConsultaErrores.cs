/*
 * Builds the parameterized insert of an error record into the table named by Tablas.ERROR; callers
 * must supply @mensaje, @usuarioCreacion and @fechaCreacion.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaErrores
    {
        public StringBuilder guardar()
        {
            StringBuilder consulta = new StringBuilder();
            consulta.Append(string.Format("insert into {0}(mensaje, usuarioCreacion, fechaCreacion) ", Tablas.ERROR));
            consulta.Append("values (@mensaje,@usuarioCreacion,@fechaCreacion) ");
            return consulta;
        }
    }
}
