/*
 * Builds the SQL text that reads a return from DEVOLUCION with its branch abbreviation, and counts
 * the returns already recorded for a given element.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaDevolucion
    {
        public StringBuilder buscar(int identificador)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select A.idDevolucion,A.identificador,A.consecutivo,A.elemento,A.idElemento,A.consecutivoElemento,A.fechaElemento,A.monto,A.idSucursal,");
            consulta.Append("A.atiende,A.usuarioCreacion,A.fechaCreacion,A.motivo,A.idSucursalOrigen,A.estatus,A.usuarioCancelacion,A.fechaCancelacion,A.motivoCancelacion, ");
            consulta.Append("A.folio,B.abreviatura, A.estatusFinanciero,A.fechaModificacion,A.usuarioModificacion,A.comentariosEstatus ");
            consulta.Append(string.Format("from {0} A ", Tablas.DEVOLUCION));
            consulta.Append(string.Format("inner join {0} B on (A.idSucursal = B.idSucursal)", Tablas.SUCURSAL));
            consulta.Append("where A.consecutivo=@consecutivo ");

            if (identificador > 0)
            {
                consulta.Append("and A.identificador=@identificador  ");
            }
            else
            {
                consulta.Append("and A.folio=@folio ");
            }

            return consulta;
        }

        public StringBuilder existeDevolucion()
        {
            StringBuilder consulta = new StringBuilder();

            // count(0) counts matching rows. Any result above zero means a return is already
            // recorded for that elemento and idElemento pair.
            consulta.Append(string.Format("select count(0) from {0} ", Tablas.DEVOLUCION));
            consulta.Append("where elemento=@elemento and idElemento=@idElemento ");

            return consulta;
        }
    }
}
