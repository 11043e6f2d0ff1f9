using System;

using Common.ValueObjects;

namespace Common.Objetos
{
    public class EnvioDTO
    {
        public long idEnvio { get; set; }
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public long idSucursalOrigen { get; set; }
        public long idSucursalDestino { get; set; }
        /// <summary>
        /// Unlike idSucursalOrigen and idSucursalDestino, this id is a string. The -1 marker is
        /// therefore the text "-1", not a number.
        /// </summary>
        public string idSucursalPago { get; set; } //-1 HASTA AFTER EL ID = -1 INDICA QUE UN ENVIO ERA EDITABLE Y SE HIZO UN PAGO
        public bool existe { get; set; }
        public FlujoPedido estatus { get; set; }
        public string leyendaModoEnvio { get; set; }
        public TipoEnvio tipo { get; set; }
        public Boolean pagado { get; set; }
        public Boolean vieneDeVentana { get; set; }
        
    }
}
