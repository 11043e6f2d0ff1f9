/*
 * Builds SQL text for the area catalogue and for the many-to-many link between employees and
 * areas. empleadoAreas shows which areas an employee is linked to, and agregarQuitarArea adds or
 * removes one link. existeEmpleadoArea counts the rows for a given pair, since the insert does not
 * check for an existing link.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaAreas
    {
        public StringBuilder catalogoAreas()
        {
            StringBuilder strSql = new StringBuilder();
            
            // Returns only areas at estatus 1 whose assigned employee and that employee's person
            // record exist, because both joins are inner.
            strSql.Append("select\tA.idArea, descripcion, concat(C.nombre,' ',C.apellidoPaterno,' ',C.apellidoMaterno) as encargado, A.idEmpleado, A.aplicaRequisicion, A.estatus ");
            strSql.Append(string.Format("from {0} A ", Tablas.AREA));
            strSql.Append(string.Format("inner\tjoin {0} B on (A.idEmpleado=B.idEmpleado) ", Tablas.EMPLEADO));
            strSql.Append(string.Format("inner\tjoin {0} C on (B.idPersona=C.idPersona) ", Tablas.PERSONA));

            strSql.Append("where A.estatus=1 ");

            return strSql;
        }

        public StringBuilder empleadoAreas()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select\tA.idArea, ");
            strSql.Append("A.descripcion, ");
            strSql.Append("(case when B.idEmpleadoArea is null then 0 else 1 end) as seleccionado ");
            strSql.Append(string.Format("from {0} A ", Tablas.AREA));
            // The employee condition sits in the ON clause, so every area is kept: an area linked
            // to @idEmpleado gets seleccionado 1 and every other area gets 0. Putting the
            // condition in WHERE would drop the unlinked areas.
            strSql.Append(string.Format("left join  {0} B on (A.idArea=B.idArea and B.idEmpleado=@idEmpleado) ", Tablas.EMPLEADO_AREA));

            strSql.Append("order by A.descripcion ");
            
            return strSql;
        }

        public StringBuilder agregarQuitarArea(bool agregar)
        {
            StringBuilder strSql = new StringBuilder();

            if (agregar)
            {
                strSql.Append(string.Format("insert into {0} (idEmpleado, idArea) values (@idEmpleado, @idArea) ", Tablas.EMPLEADO_AREA));
            }
            else
            {
                // Deletes every link row for the pair; if none exists, nothing changes.
                strSql.Append(string.Format("delete from {0} where idEmpleado=@idEmpleado and idArea=@idArea ", Tablas.EMPLEADO_AREA));
            }

            return strSql;
        }

        public StringBuilder existeEmpleadoArea()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("select count(0) from {0} where idEmpleado=@idEmpleado and idArea=@idArea ", Tablas.EMPLEADO_AREA));
            return strSql;
        }
    }
}
