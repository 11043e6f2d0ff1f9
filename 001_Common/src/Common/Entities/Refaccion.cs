using Common.ValueObjects;
using System;

namespace Common.Entities
{
    /// <summary>
    /// Spare part. It is the base of EnTallerRefaccion and RefaccionEnTaller, which inherit every
    /// member below. categoria and categoriaTmp are separate and are not kept in step.
    /// unidadCompra, proveedor and categoria stay null until assigned.
    /// </summary>
    public class Refaccion
    {
        /// <summary>
        /// Model code "96". Derived classes keep this value, because a readonly field cannot be
        /// overridden.
        /// </summary>
        public readonly string CODIGO_MODELO = "96";
        #region "Propiedades"
        /// <summary>
        /// Identificador de la refacción
        /// </summary>
        public long idRefaccion { get; set; }
        /// <summary>
        /// Código de la refacción
        /// </summary>
        public string codigo { get; set; }
        /// <summary>
        /// Descripción de la refacción
        /// </summary>
        public string descripcion { get; set; }
        /// <summary>
        /// Precio de la refacción
        /// </summary>
        public double precio { get; set; }
        /// <summary>
        /// Usos de la refacción
        /// </summary>
        public string usos { get; set; }
        /// <summary>
        /// Existencia de la refacción
        /// </summary>
        public double existencia { get; set; }
        /// <summary>
        /// Zona de la refacción
        /// </summary>
        public string zona { get; set; }
        /// <summary>
        /// Estatus de la refacción
        /// </summary>
        public EstatusEntidad estatus { get; set; }
        /// <summary>
        /// unidad de compra de la refacción
        /// </summary>
        public UnidadCompra unidadCompra { get; set; }
        /// <summary>
        /// Proveedor de la refacción
        /// </summary>
        public Proveedor proveedor { get; set; }
        /// <summary>
        /// Fecha de creación
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Usuario creación
        /// </summary>
        public string usuarioCreacion { get; set; }
        /// <summary>
        /// Fecha de modificación
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Usuario modificación
        /// </summary>
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Número de parte
        /// </summary>
        public string numeroParte { get; set; }
        /// <summary>
        /// Categoría
        /// </summary>
        public CategoriaRefaccion categoria { get; set; }
        /// <summary>
        /// Categoría
        /// </summary>
        public string categoriaTmp { get; set; }
        /// <summary>
        /// Filtro de consulta
        /// </summary>
        public string filtro { get; set; }
        #endregion
    }
}
