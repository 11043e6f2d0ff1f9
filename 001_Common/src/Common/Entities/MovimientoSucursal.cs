/*
 * Records a change on some record named by idEntidad and an int codigoModelo, with a type, mode,
 * status and audit fields, all settable.
 */
#region Using
using System;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class MovimientoSucursal
    {
        public long idMovimientoSucursal { get; set; }
        public long idEntidad { get; set; }
        public string descripcion { get; set; }
        public TipoMovimiento tipoMovimiento { get; set; }
        public ModoMovimiento modoMovimiento { get; set; }
        /// <summary>
        /// codigoModelo is an int while the CODIGO_MODELO fields are strings, so matching them
        /// needs a conversion, as int.Parse("27") gives 27.
        /// </summary>
        public int codigoModelo { get; set; }
        public readonly string CODIGO_MODELO = "27";
        public int identificador { get; set; }
        public long idSucursalOrigen { get; set; }
        public int estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
    }
}
