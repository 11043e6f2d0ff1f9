/*
 * Display row for an order: remission id, consecutive as a string, creation and delivery dates,
 * users, type, comments, workflow status and an express flag.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoPedidosQuemados
    {
        public long idRemision { get; set; }
        public string consecutivo { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaEntrega { get; set; }
        public string usuarioCreacion { get; set; }
        public string atiende { get; set; }
        public string tipo { get; set; }
        public string comentarios { get; set; }
        public ValueObjects.FlujoPedido estatus { get; set; }

        /// <summary>
        /// Elapsed time is held as preformatted text and the background as a drawing color, both
        /// filled in by callers for display.
        /// </summary>
        public string tiempoTranscurrido { get; set; }
        public System.Drawing.Color colorFondo { get; set; }
        public bool envioExpress { get; set; }


        public CatalogoPedidosQuemados() { }
    }
}
