/*
 * Carries one adjustment record: idAjusteAlmacen, product and referenced product ids, catalog
 * movement, TipoAjuste, OrigenAjuste, branch, origin id and two quantities.
 */
using Common.ValueObjects;

namespace Common.Objetos {
    public class MovimientoContrarioDTO {
        public long idAjusteAlmacen { get; set; }

        public string descripcion { get; set; }

        public long idProducto { get; set; }

        public int idCatalogoMovimiento { get; set; }

        public int consecutivo { get; set; }

        /// <summary>
        /// cantidadVenta and cantidad are separate doubles; nothing here derives one from the
        /// other, so each must be set.
        /// </summary>
        public double cantidadVenta { get; set; }

        public TipoAjuste tipo { get; set; }

        public OrigenAjuste origen { get; set; }

        public long productoReferenciado { get; set; }

        public int identificador { get; set; }

        public double cantidad { get; set; }

        public long idSucursal { get; set; }

        public long idOrigen { get; set; }
    }
}
