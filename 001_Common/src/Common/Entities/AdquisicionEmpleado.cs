/*
 * Holds one record as public settable properties with no logic of its own, so nothing here checks
 * amounts, dates or links. The employee appears only as idEmpleado plus descripcionEmpleado. The
 * branch appears both as a Sucursal object and as descripcionSucursal and idSucursalAdquisicion,
 * and nothing here keeps those copies in agreement.
 */
using Common.ValueObjects;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.Entities
{
    public class AdquisicionEmpleado
    {
        /// <summary>
        /// A readonly instance field, not a const or property, so every instance carries the same
        /// "44" and it cannot be reassigned after construction.
        /// </summary>
        public readonly string CODIGO_MODELO = "44";
        public long idAdquisicionEmpleado { get; set; }
        public long idEmpleado { get; set; }
        public string descripcionEmpleado { get; set; }
        public string codigoConcepto { get; set; }
        public string descripcionConcepto { get; set; }
        public string concepto { get; set; }
        public double monto { get; set; }
        public DateTime fecha { get; set; }
        public Sucursal sucursal { get; set; }
        public string descripcionSucursal { get; set; }
        public EstatusAdquisicion estatus { get; set; }
        public TipoMovimientoFinanciero tipo { get; set; }
        public string comentarios { get; set; }
        public PeriodoSemanas periodos { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Null until assigned. Typed as IEnumerable, so lines can be read through it but not
        /// added.
        /// </summary>
        public IEnumerable<ProductoAdquisicion> productosAdquisicion { get; set; }
        public int consecutivo { get; set; }
        public long idSucursalAdquisicion { get; set; }
        public string comentariosEstatus { get; set; }
    }
}
