/*
 * Holds one record for an element, given both as an Elemento value and as an Int64 id, with an int
 * folioRojo, consecutivo numbers, a branch abbreviation, and capture and creation stamps.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class FolioRojo
    {
        public int idFolioRojo { get; set; }
        public Int64 idElemento { get; set; }
        public int folioRojo { get; set; }
        public string comentarios { get; set; }
        public int consecutivo { get; set; }
        public Elemento elemento { get; set; }
        public int consecutivoElemento { get; set; }
        public string abreviaturaSucursal { get; set; }
        public string usuarioCaptura { get; set; }
        public DateTime fechaCaptura { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// An int count with no link to folioRojo or consecutivo enforced here.
        /// </summary>
        public int numeroFolios { get; set; }
    }
}
