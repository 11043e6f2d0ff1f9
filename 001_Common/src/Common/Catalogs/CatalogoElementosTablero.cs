using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Catalogo de elementos para el tablero de ventas
    /// </summary>
    public class CatalogoElementosTablero
    {
        /// <summary>
        /// Obtiene o establece el nombre
        /// </summary>
        public String nombre { get; set; }

        /// <summary>
        /// Obtiene o establece el Consecutivo
        /// </summary>
        public String consecutivo { get; set; }

        /// <summary>
        /// Obtiene o establece el cliente
        /// </summary>
        public String cliente { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha del elmento
        /// </summary>
        public String fechas { get; set; }

        /// <summary>
        /// Obtiene o establece la direccion del elemento
        /// </summary>
        public String direccion { get; set; }

        /// <summary>
        /// Indica el icono que se debe mostrar
        /// </summary>
        public Int32 imageIndex { get; set; }

        /// <summary>
        /// Elemento: Relación Fiscal, Remisión o Visita
        /// </summary>
        public String elemento { get; set; }

        /// <summary>
        /// Obtiene o establece el estatus del elemento
        /// </summary>
        public String estatus { get; set; }

        /// <summary>
        /// Obtiene o establece el usuario
        /// </summary>
        public String usuario { get; set; }

        /// <summary>
        /// Estructura filtro
        /// </summary>
        public String filtro { get; set; }

        /// <summary>
        /// Obtiene o establece el color de fondo
        /// </summary>
        public System.Drawing.Color fondo { get; set; }
    }
}
