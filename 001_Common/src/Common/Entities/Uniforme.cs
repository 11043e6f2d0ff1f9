using Common.ValueObjects;
using System;

namespace Common.Entities
{
    /// <summary>
    /// Uniform. codigo and codigoProducto are two separate codes, and idProducto links to a
    /// product. Nothing here keeps them consistent. cantidad and existencia are also separate, so
    /// setting cantidad leaves existencia unchanged.
    /// </summary>
    public class Uniforme
    {
        /// <summary>
        /// Model code "93". It is fixed per instance.
        /// </summary>
        public readonly string CODIGO_MODELO = "93";
        #region propiedades
        /// <summary>
        /// Identificador del uniforme
        /// </summary>
        public long idUniforme { get; set; }
        /// <summary>
        /// Código del uniforme
        /// </summary>
        public string codigo { get; set; }
        /// <summary>
        /// Cantidad que se repondrá a existencia
        /// </summary>
        public double cantidad { get; set; }
        /// <summary>
        /// Descripción del uniforme
        /// </summary>
        public string descripcion { get; set; }
        /// <summary>
        /// Costo del uniforme
        /// </summary>
        public double costo { get; set; }
        /// <summary>
        /// Estatus activo o inactivo
        /// </summary>
        public EstatusEntidad estatus { get; set; }
        /// <summary>
        /// Fecha de la creación del uniforme
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Usuario que creó el uniforme
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha en la que se modificó el uniforme
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Usuario que modificó el uniforme
        /// </summary>
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Identificador de producto de la tabla t30
        /// </summary>
        public long idProducto { get; set; }
        /// <summary>
        /// codigoProducto
        /// </summary>
        public string codigoProducto { get; set; }
        /// <summary>
        /// Existencia
        /// </summary>
        public double existencia { get; set; }
        /// <summary>
        /// Movimiento de la sucursal
        /// </summary>
        public MovimientoSucursal movimientoSucursal { get; set; }
        #endregion       
    }
}
