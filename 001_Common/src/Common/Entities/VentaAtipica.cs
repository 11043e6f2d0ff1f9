/*
 * Links an element, named by elemento, idElemento and consecutivoElemento, to ticket and remision
 * product line sequences with comments and audit fields.
 */
#region Using
using System;
using System.Collections.Generic;
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class VentaAtipica
    {
        public long idVentaAtipica { get; set; }
        public int identificador { get; set; }
        public int consecutivo { get; set; }
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public int consecutivoElemento { get; set; }
        public DateTime fechaElemento { get; set; }
        public Sucursal sucursal { get; set; }
        public string comentarios { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public readonly string CODIGO_MODELO = "29";

        /// <summary>
        /// The two sequences are separate and either may stay null; nothing here requires exactly
        /// one to be set.
        /// </summary>
        public IEnumerable<ProductoTicket> productosTicket { get; set; }
        public IEnumerable<ProductoRemision> productosRemision { get; set; }
    }
}
