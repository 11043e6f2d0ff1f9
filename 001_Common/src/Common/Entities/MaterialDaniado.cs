/*
 * Carries a damaged-material record tied to an origin document by origen, idOrigen and
 * consecutivoOrigen, with a chofer, status, its product lines and two separate Sucursal
 * references.
 */
#region Using
using System;
using System.Collections.Generic;

using Common.ValueObjects; 
#endregion

namespace Common.Entities
{
    public class MaterialDaniado
    {
        public long idMaterialDaniado { get; set; }
        public int consecutivo { get; set; }
        public OrigenRequisicion origen { get; set; }
        public long idOrigen { get; set; }
        public int consecutivoOrigen { get; set; }
        public DateTime fechaOrigen { get; set; }
        public Sucursal sucursalOrigen { get; set; }
        public Empleado chofer { get; set; }
        public EstatusMaterialDaniado estatus { get; set; }
        public string comentarios { get; set; }
        public Sucursal sucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Readonly, so an object initializer cannot assign it and every instance keeps the same
        /// string.
        /// </summary>
        public readonly string CODIGO_MODELO = "33";

        public string cliente { get; set; }
        /// <summary>
        /// productosMaterialDaniado is an IEnumerable, so it offers no Count or Add, and it stays
        /// null until a sequence is assigned.
        /// </summary>
        public IEnumerable<ProductoMaterialDaniado> productosMaterialDaniado { get; set; }
    }
}
