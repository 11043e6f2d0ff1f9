/*
 * Links one product to one supplier, with the supplier name, a principal flag, existencia, a
 * sucursal id and audit fields.
 */
#region Using
using System;
#endregion

namespace Common.Entities
{
    public class ProveedorProducto
    {
        public long idProveedorProducto { get; set; }
        public long idProducto { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public long idProveedor { get; set; }
        public string proveedor { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// esPrincipal is per row, so nothing here stops two rows for the same product from both
        /// being true.
        /// </summary>
        public bool esPrincipal { get; set; }
        public readonly string CODIGO_MODELO = "36";
        public MovimientoSucursal movimientoSucursal { get; set; }
        public double existencia { get; set; }

        public long idSucursal { get; set; }

    }
}
