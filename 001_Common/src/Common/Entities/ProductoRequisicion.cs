/*
 * Holds one product line of a requisition, linked by idRequisicion, with origin quantity,
 * requested quantity, price and row number; nothing here checks one quantity against the other.
 */
#region Using
#endregion

namespace Common.Entities
{
    public class ProductoRequisicion
    {
        public int idProductoRequisicion { get; set; }
        public long idRequisicion { get; set; }
        public long idProducto { get; set; }
        public double precio { get; set; }
        public double cantidadOrigen { get; set; }
        public double cantidadRequisicion { get; set; }
        public long idSucursal { get; set; }
        public int renglon { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
    }
}
