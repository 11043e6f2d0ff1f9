/*
 * Describes a promotion with a validity window, a base product and quantity, a promoted product
 * and quantity, a percentage, status and audit fields, all as settable properties.
 */
#region Using
using System;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class Promocion
    {
        public long idPromocion { get; set; }
        public string codigo { get; set; }
        public int consecutivo { get; set; }
        public string descripcion { get; set; }
        public string descripcionLarga { get; set; }
        /// <summary>
        /// inicioVigencia and finVigencia are not checked against each other, and vigenciaString is
        /// a separate string that does not follow them.
        /// </summary>
        public DateTime inicioVigencia { get; set; }
        public DateTime finVigencia { get; set; }
        public TipoPromocion tipoPromocion { get; set; }
        public EstatusPromocion estatus { get; set; }
        public Producto productoBase { get; set; }
        public string productoBaseStr { get; set; }
        public double cantidadProductoBase { get; set; }
        public Producto productoPromocion { get; set; }
        public double cantidadProductoPromocion { get; set; }
        /// <summary>
        /// procentajePromocion is the member's actual name, so code must use that spelling.
        /// </summary>
        public double procentajePromocion { get; set; }
        public Sucursal sucursalAlta { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public readonly string CODIGO_MODELO = "39";
        public MovimientoSucursal movimientoSucursal { get; set; }

        public double cantidadBase { get; set; }
        public string vigenciaString { get; set; }
        /// <summary>
        /// sucursalPromocion is a bare long id with a parallel string sucursalPromocionStr, while
        /// sucursalAlta is a full Sucursal.
        /// </summary>
        public long sucursalPromocion { get; set; }
        public string sucursalPromocionStr { get; set; }
        public string filtro { get; set; }

    }
}
