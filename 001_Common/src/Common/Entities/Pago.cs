/*
 * Records one payment applied to an element named by elemento, idElemento and consecutivoElemento,
 * with its FormaPago, amount, commission, change, status and sucursal ids.
 */
#region Using
using System;

using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class Pago
    {
        public int idPago { get; set; }
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public FormaPago formaPago { get; set; }
        public double monto { get; set; }
        public DateTime fecha { get; set; }
        public DateTime fechaElemento { get; set; }
        /// <summary>
        /// Only plain values: comision and cambio are not derived from monto or formaPago, so
        /// changing monto leaves them as they were.
        /// </summary>
        public string maquina { get; set; }
        public EstatusPago estatus { get; set; }
        public double comision { get; set; }
        public double cambio { get; set; }
        public string referencia { get; set; }
        public int consecutivoElemento { get; set; }
        /// <summary>
        /// consecutivoString is held apart from consecutivoElemento and is not derived from it.
        /// </summary>
        public string consecutivoString { get; set; }
        public string usuarioReportar { get; set; }
        public string usuario { get; set; }
        public long idSucursalElemento { get; set; }
        public bool contieneFrente { get; set; }
        public int numeroViaje { get; set; }
        public long idSucursal { get; set; }
        public string abreviatura { get; set; }
        
    }
}
