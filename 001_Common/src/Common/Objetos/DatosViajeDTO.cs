/*
 * Groups the values that describe one trip and has no behavior of its own. It holds text fields
 * for display (client, address, cross streets, references and a shipping-mode legend), plus the
 * related address, branch and shipment objects. It also holds a destination branch name and three
 * flags for shipment origin, shortage and read-only use.
 */
using Common.Entities;
using Common.ValueObjects;

namespace Common.Objetos
{
    public class DatosViajeDTO
    {
        public string tipoRemision { get; set; }
        public string cliente { get; set; }
        public string direccion { get; set; }
        public string entrecalles { get; set; }
        public string referencias { get; set; }
        public string leyendaModoEnvio { get; set; }
        public Domicilio domicilio { get; set; }
        public Sucursal sucursal { get; set; }
        public string sucursalDestino { get; set; }
        public bool vieneDeEnvio { get; set; }
        public Envio envio { get; set; }
        public bool esFaltante { get; set; }
        public bool soloLectura { get; set; }
    }
}
