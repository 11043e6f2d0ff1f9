using System;

namespace Common.Catalogs
{
    /// <summary>
    /// CatalogoElementosPago
    /// </summary>
    public class CatalogoElementosPago
    {
        /// <summary>
        /// Obtiene o establece el identificador del elemento
        /// </summary>
        public Int64 idElemento { get; set; }
        /// <summary>
        /// Obtiene o establece el consecutivo del elemento
        /// </summary>
        public int consecutivo { get; set; }
        /// <summary>
        /// Obtiene o establece el monto del elemento
        /// </summary>
        public double monto { get; set; }
        /// <summary>
        /// Obtiene o establece el tipo de elemento
        /// </summary>
        public ValueObjects.Elemento elemento { get; set; }
        /// <summary>
        /// Obtiene o establece la Fecha del elemento
        /// </summary>
        public DateTime fecha { get; set; }
        /// <summary>
        /// Obtiene o establece el tipo de Elemento (Venta o Visita)
        /// </summary>
        public ValueObjects.TipoElemento tipoElemento { get; set; }
        /// <summary>
        /// Indica si es la sucursal origen o la sucursal destino
        /// </summary>
        public int esOrigen { get; set; }
        /// <summary>
        /// Obtiene o establece el identificador de la sucursal
        /// </summary>
        public Int64 idSucursalElemento { get; set; }
        /// <summary>
        /// Indica si el elemento contiene el concepto de frente
        /// </summary>
        public bool contieneFrente { get; set; }

        /// <summary>
        /// Leaves every field at its default: esOrigen is 0, contieneFrente is false, fecha is
        /// DateTime.MinValue, and both enums are at their zero value. esOrigen is an int flag
        /// rather than a bool, so any integer is accepted.
        /// </summary>
        public CatalogoElementosPago()
        { }
    }
}
