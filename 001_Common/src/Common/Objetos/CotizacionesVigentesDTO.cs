/*
 * Carries a quotation number, its creation date, who attends it and a day count. There is no
 * logic.
 */
using System;
namespace Common.Objetos
{
    public class CotizacionesVigentesDTO
    {
        public int numeroCotizacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string atiende { get; set; }
        public int dias { get; set; }
    }
}
