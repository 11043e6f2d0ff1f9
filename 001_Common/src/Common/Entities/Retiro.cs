/*
 * Records one withdrawal from a sucursal with the amount, the authorizing and reporting users, and
 * print details.
 */
#region Using
using System;
#endregion

namespace Common.Entities
{
    public class Retiro
    {
        public int idRetiro { get; set; }
        public int identificador { get; set; }
        public int consecutivo { get; set; }
        public double montoRetirado { get; set; }
        public Sucursal sucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioReportar { get; set; }
        public string usuarioAutoriza { get; set; }
        public readonly string CODIGO_MODELO = "16";
        public bool impreso { get; set; }
        public int numeroImpresion { get; set; }
        public string impresora { get; set; }
        public string maquinaImpresion { get; set; }
        /// <summary>
        /// montoDisponible is stored apart from montoRetirado; with 1000 available and 300
        /// withdrawn, nothing here computes 700 or blocks a withdrawal above the available amount.
        /// </summary>
        public double montoDisponible { get; set; }
    }
}
