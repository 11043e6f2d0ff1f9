using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;

namespace Domain.Models
{
    public class PagoModelo : ModoConexion
    {
        private IRepositorioPago repositorioPago;

        public PagoModelo()
        {
            repositorioPago = new RepositorioPago();
        }

        /// <summary>
        /// Cancela los pagos del elemento (el pago que se indica, o uno nuevo con los datos del elemento).
        /// </summary>
        public int desPago(Pago pago, long idElemento, double monto, Elemento elemento, int consecutivoElemento, DateTime fechaElemento)
        {
            if (pago == null)
            {
                pago = new Pago { idElemento = idElemento, monto = monto, elemento = elemento, consecutivoElemento = consecutivoElemento, fechaElemento = fechaElemento };
            }
            pago.estatus = EstatusPago.CANCELADO;
            return repositorioPago.desPago(pago, tipoConexion);
        }
    }
}
