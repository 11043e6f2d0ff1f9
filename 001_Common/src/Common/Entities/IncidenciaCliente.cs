/*
 * Holds one incident for a Cliente: a status, a type, a remission number, an amount, a description
 * and a Sucursal, with creation and modification stamps.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class IncidenciaCliente
    {
        public readonly string CODIGO_MODELO = "40";
        public long idIncidenciaCliente { get; set; }
        public Cliente cliente { get; set; }
        public EstatusIncidenciaCliente estatus { get; set; }
        public TipoIncidenciaCliente tipo { get; set; }
        public int consecutivoRemision { get; set; }
        public double monto { get; set; }
        public string descripcion { get; set; }
        public Sucursal sucursal { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// A second Sucursal and a comment that sit beside estatus. Nothing here ties them to a
        /// status change or requires them to be set together.
        /// </summary>
        public Sucursal sucursalEstatus { get; set; }
        public string comentarioEstatus { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
