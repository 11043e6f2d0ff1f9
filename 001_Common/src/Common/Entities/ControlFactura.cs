using Common.Contpaqi;
using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    /// <summary>
    /// Facturación de un control de factura: sus secciones (un documento cada una), el proceso que se
    /// les aplica y la configuración de Contpaqi con la que se hace.
    /// </summary>
    public class ControlFactura
    {
        public ConfiguracionContpaqi configuracion { get; set; }
        public ProcesoControlFactura proceso { get; set; }
        public List<SeccionFactura> secciones { get; set; }
        /// <summary>
        /// Sigue con las demás secciones cuando una falla (el mensaje queda en la sección).
        /// </summary>
        public bool omitirMensajes { get; set; }
        public DatosFiscales datosFiscales { get; set; }
    }
}
