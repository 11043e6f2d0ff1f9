/*
 * Builds insert, update and lookup SQL for the DIA_FESTIVO holiday table, with every value passed
 * as an @ parameter. diasFestivos covers several lookups through its two arguments, one of which
 * is a same-date check that leaves out the holiday being edited.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaDiaFestivo
    {
        public StringBuilder guardar(bool actualizar=false)
        {
            StringBuilder consulta = new StringBuilder();

            if (actualizar)
            {
                consulta.Append(string.Format("update {0} set ", Tablas.DIA_FESTIVO));
                consulta.Append("fecha=@fecha, ");
                consulta.Append("estatus=@estatus, ");
                consulta.Append("descripcion=@descripcion, ");
                consulta.Append("fechaModificacion=@fechaModificacion, ");
                consulta.Append("usuarioModificacion=@usuarioModificacion ");
                consulta.Append("where idDiaFestivo=@idDiaFestivo ");
            }
            else
            {
                consulta.Append(string.Format("insert into {0}(idDiaFestivo, fecha, descripcion, estatus, usuarioCreacion, fechaCreacion, fechaModificacion, usuarioModificacion)", Tablas.DIA_FESTIVO));
                consulta.Append("values ");
                consulta.Append("(@idDiaFestivo,@fecha,@descripcion,@estatus,@usuarioCreacion,@fechaCreacion,@fechaModificacion,@usuarioModificacion) ");
            }
            return consulta;
        }


        public StringBuilder diasFestivos(long idDiaFestivo = 0, bool buscarPorFecha = false)
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select idDiaFestivo, fecha, descripcion, estatus, usuarioCreacion, fechaCreacion, fechaModificacion, usuarioModificacion ");
            consulta.Append(string.Format("from {0} ", Tablas.DIA_FESTIVO));
            consulta.Append("where 1=1 ");
            if (buscarPorFecha)
            {
                consulta.Append("and DATE_FORMAT(fecha,'%Y-%m-%d') = @fecha ");
                if (idDiaFestivo > 0)
                {
                    consulta.Append("and idDiaFestivo <> @idDiaFestivo ");
                }
            }
            else
            {
                if (idDiaFestivo > 0)
                {
                    consulta.Append("and idDiaFestivo = @idDiaFestivo ");
                }
                else
                {
                    consulta.Append("and DATE_FORMAT(fecha,'%Y') = @anio ");
                }
            }
            return consulta;
        }
    }
}
