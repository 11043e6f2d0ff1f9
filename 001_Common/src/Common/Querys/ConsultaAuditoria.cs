/*
 * Builds the parameterized insert for the audit table. The caller binds @evento, @usuarioCreacion,
 * @fechaCreacion, @usuarioAutorizacion, @impresora and @maquina, the fields
 * AuditoriaModelo.guardar fills.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaAuditoria
    {
        public StringBuilder guardar()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("insert into {0} (evento,usuarioCreacion,fechaCreacion,usuarioAutorizacion,impresora,maquina) ", Tablas.AUDITORIA));
            consulta.Append("values (@evento,@usuarioCreacion,@fechaCreacion,@usuarioAutorizacion,@impresora,@maquina)");

            return consulta;
        }
    }
}
