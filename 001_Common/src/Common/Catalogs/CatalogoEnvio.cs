using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Shipment row. The cancellation, delivery and payment dates are DateTime, so a date that
    /// never happened reads DateTime.MinValue, not null.
    /// </summary>
    public class CatalogoEnvio
    {
        /// <summary>
        /// Identificador del envío
        /// </summary>
        public long idEnvio { get; set; }
        /// <summary>
        /// Consecutivo del envío
        /// </summary>
        public Int32 consecutivo { get; set; }
        /// <summary>
        /// Descripcion del envío
        /// </summary>
        public String descripcion { get; set; }
        /// <summary>
        /// Estatus del envío
        /// </summary>
        public ValueObjects.FlujoPedido estatus { get; set; }
        /// <summary>
        /// Indica de que remisión proviene el envio
        /// </summary>
        public long idRemision { get; set; }
        /// <summary>
        /// Obtiene o establece el motivo de cancelación
        /// </summary>
        public String motivoCancelacion { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha de cancelacion
        /// </summary>
        public DateTime fechaCancelacion { get; set; }
        /// <summary>
        /// Persona o usuario que lo cancela
        /// </summary>
        public String usuarioCancelacion { get; set; }
        /// <summary>
        /// Obtiene o establece la descripcion del estatus 
        /// </summary>
        public String estatusDescripcion { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha de creacion
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha de entrega
        /// </summary>
        public DateTime fechaEntrega { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha de pago
        /// </summary>
        public DateTime fechaPago { get; set; }

        /// <summary>
        /// Obtiene o establece el toal de la remision
        /// </summary>
        public double total { get; set; }

        /// <summary>
        /// Obtiene o establece el abono de la remision
        /// </summary>
        public double abono { get; set; }

        /// <summary>
        /// Obtiene o establece el restante de la remision
        /// </summary>
        public double restante { get; set; }

        /// <summary>
        /// Obtiene o establece el modo de envio
        /// </summary>
        public String modoEnvio { get; set; }

        /// <summary>
        /// Obtiene o establece el origen
        /// </summary>
        public String origen { get; set; }

        /// <summary>
        /// Text with no format defined here. It is kept separate from the int tipo below.
        /// </summary>
        public String tipoCadena { get; set; }


        public String comentarios { get; set; }

        /// <summary>
        /// Obtiene o establece la sucursal origen del envío
        /// </summary>
        public Int64 idSucursal { get; set; }

        /// <summary>
        /// Obtiene o establece el tipo de envio
        /// </summary>
        public int tipo { get; set; }
        
        /// <summary>
        /// Obtiene o establece el número de viaje
        /// </summary>
        public int numeroViaje { get; set; }
        
        /// <summary>
        /// Obtiene o establece un valor que indica si el viaje está completo...
        /// caso contrario, una parte del servicio de flete será cancelada.
        /// </summary>
        public bool viajeCompleto { get; set; }

        /// <summary>
        /// Obtiene o establece un valor que indica si el viaje está pagado.
        /// </summary>
        public bool viajePagado { get; set; }

        /// <summary>
        /// The constructor sets nothing. total, abono and restante are stored independently, and
        /// nothing here ties restante to the other two. For example, with total 1500, changing
        /// abono from 600 to 800 leaves restante at whatever was stored. viajeCompleto and
        /// viajePagado start false.
        /// </summary>
        public CatalogoEnvio()
        { }
    }
}
