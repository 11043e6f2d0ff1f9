/*
 * Row for a per-branch inventory comparison: one product given by id, code and description, with
 * one string column per named branch, a difference column and a change date.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoInventarioSucursales
    {
        public long idProducto { get; set; }
        
        public string codigoInterno { get; set; }
        
        public string descripcion { get; set; }

        /// <summary>
        /// Branch quantities are strings, not numbers, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        public string miguelAleman { get; set; }

        public string huinala { get; set; }

        public string triunfo { get; set; }

        public string cedis { get; set; }

        public string berel { get; set; }

        public string diferencia { get; set; }

        public DateTime fechaCambio { get; set; }

        public string acapulco { get; set; }

        public string vitrales { get; set; }

        public string concordia { get; set; }

        public string cumbres { get; set; }

        public string juarez { get; set; }

        public string santaMaria { get; set; }

        public string valleVerde { get; set; }

        public CatalogoInventarioSucursales() { }
    }
}
