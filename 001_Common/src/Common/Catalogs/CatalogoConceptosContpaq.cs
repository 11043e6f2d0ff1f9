/*
 * Holds a concept code and its description; both start null after the empty constructor.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoConceptosContpaq
    {
        public String codigoConcepto { get; set; }
        public String descripcionConcepto { get; set; }

        public CatalogoConceptosContpaq()
        { }
    }
}
