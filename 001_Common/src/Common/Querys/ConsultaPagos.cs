/*
 * Builds the SQL that reads an element's payments with their payment-method description and branch
 * abbreviation, reads the users and current amount of a daily withdrawal, and sets the status of
 * an element's payments.
 */
using Common.Objetos;
using System.Text;

namespace Common.Querys
{
    public class ConsultaPagos
    {
        /// <summary>
        /// The left join keeps payments whose idSucursal has no SUCURSAL row. An idSucursal of -1
        /// returns '' as the abbreviation. Rows are filtered by idElemento only, not by elemento.
        /// </summary>
        public StringBuilder pagosElemento()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append("select A.idFormaPago,B.descripcion,A.monto,A.referencia,A.comision,A.elemento,A.idElemento, ");
            consulta.Append("A.cambio,A.estatus,A.idSucursalElemento,A.usuario,A.fecha,A.usuarioReportar,A.numeroViaje,  ");
            consulta.Append("A.idSucursal, (case A.idSucursal when -1 then '' else C.abreviatura end ) as abreviatura  ");
            consulta.Append(string.Format("from {0} A ", Tablas.PAGO));
            consulta.Append(string.Format("inner join {0} B on (A.idFormaPago=B.idFormaPago) ", Tablas.FORMA_PAGO));
            consulta.Append(string.Format("left join {0} C on (A.idSucursal=C.idSucursal) ", Tablas.SUCURSAL));
            consulta.Append("where idElemento=@idElemento ");

            return consulta;
        }

        public StringBuilder usuariosAjusteRetiro()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("select distinct usuarioCreacion from {0} where identificador=@identificador ", Tablas.RETIRO_DIARIO));

            return consulta;
        }

        /// <summary>
        /// The result holds montoActual for one identificador and user pair, and there is no row
        /// when that user has no withdrawal under it.
        /// </summary>
        public StringBuilder montoDisponibleRetiro()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("select montoActual from {0} where identificador=@identificador and usuarioCreacion=@usuarioCreacion ", Tablas.RETIRO_DIARIO));

            return consulta;
        }

        public StringBuilder desPago()
        {
            StringBuilder consulta = new StringBuilder();

            consulta.Append(string.Format("update {0} set estatus=@estatus ", Tablas.PAGO));
            consulta.Append("where elemento=@elemento and idElemento=@idElemento and estatus<>@estatus ");

            return consulta;
        }
    }
}
