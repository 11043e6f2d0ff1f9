/*
 * Records a monto tied to an element by its kind, id, consecutivoElemento and date, with the
 * machine, user, creation date, sucursal and motivo. It has its own idDespago and consecutivo.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Despago
    {
        public int idDespago { get; set; }
        public int consecutivo { get; set; }
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public double monto { get; set; }
        public DateTime fechaElemento { get; set; }
        public string maquina { get; set; }
        public int consecutivoElemento { get; set; }
        public string usuarioCreacion {get;set;}
        public DateTime fechaCreacion { get; set; }
        public Sucursal sucursal { get; set; }
        public string motivo { get; set; }
    }
}
