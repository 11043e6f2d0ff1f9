/*
 * Describes one printer setting as settable properties; esTermica and esTermicaTexto are separate,
 * so nothing keeps the text form matching the bool.
 */
#region Using
using Common.ValueObjects;
#endregion

namespace Common.Entities
{
    public class ConfiguracionImpresoras
    {
        public int idConfiguracion { get; set; }
        public string nombreImpresora { get; set; }
        public string nombreEquipo { get; set; }
        public string elementoImpresion { get; set; }
        public bool esTermica { get; set; }
        public string esTermicaTexto { get; set; }
        public NumeroCopias numeroCopias { get; set; }
    }
}
