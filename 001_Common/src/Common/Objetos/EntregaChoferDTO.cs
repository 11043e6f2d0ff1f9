/*
 * Records a driver's deliveries: driver id and name, a date, an element label and a count.
 */
using System;

namespace Common.Objetos
{
    public class EntregaChoferDTO
    {
        public long idChofer { get; set; }
        public string chofer { get; set; }
        public DateTime fecha { get; set; }
        public string elemento { get; set; }
        public int cuantos { get; set; }
    }
}
