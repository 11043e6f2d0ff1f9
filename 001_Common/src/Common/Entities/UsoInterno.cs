/*
 * Carries an internal-use record for a sucursal and area with who requests, authorizes and
 * delivers, a status, a total and its product lines.
 */
#region Using
using System;
using System.Collections.Generic;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class UsoInterno
    {
        public long idUsoInterno { get; set; }
        public int consecutivo { get; set; }
        public Sucursal sucursal { get; set; }
        public EstatusUsoInterno estatus { get; set; }
        public string solicita { get; set; }
        public string autoriza { get; set; }
        public string entrega { get; set; }
        public string comentarios { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public readonly string CODIGO_MODELO = "30";
        public string comentariosEstatus { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// total is stored, not summed from productosUsoInterno; lines with importe 10 and 15 leave
        /// total unchanged unless the caller sets 25.
        /// </summary>
        public double total { get; set; }

        public IEnumerable<ProductoUsoInterno> productosUsoInterno { get; set; }
        public TipoUsoInterno tipo { get; set; }
        public Area area { get; set; }
    }
}
