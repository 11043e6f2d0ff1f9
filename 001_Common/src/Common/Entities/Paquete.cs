/*
 * Holds one package: code, description, its product lines, and creation and modification stamps.
 */
namespace Common.Entities
{
    using System.Collections.Generic;
    using System;

    public class Paquete
    {
        public readonly string CODIGO_MODELO = "84";
        public long idPaquete { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public List<ProductoPaquete> productosPaquete { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }

        /// <summary>
        /// Starts productosPaquete as an empty list so lines can be added at once. The setter can
        /// still replace it with null.
        /// </summary>
        public Paquete()
        {
            productosPaquete = new List<ProductoPaquete>();
        }
    }
}
