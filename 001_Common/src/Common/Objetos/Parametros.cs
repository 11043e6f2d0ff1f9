namespace Common.Objetos
{
    /// <summary>
    /// Contiene constantes utilizadas para forzar valores en <see cref="Comun.ParametroComun"/>.
    /// </summary>
    public static class Parametros
    {
        /// <summary>
        /// Afecta los datos con internet. Si se define 'false', significa que no hay
        /// internet y no se afecta ninguno de los internet_* y se ignoran los mensajes.
        /// </summary>
        public static readonly string AFECTAR_INTERNET = "00001";

        /// <summary>
        /// Afecta productos de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_PRODUCTOS = "00002";

        /// <summary>
        /// Afecta clientes de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_CLIENTES = "00003";

        /// <summary>
        /// Afecta colonias de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_COLONIAS = "00004";

        /// <summary>
        /// Afecta empleados de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_EMPLEADOS = "00005";

        /// <summary>
        /// Afecta gastos de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_GASTOS = "00006";

        /// <summary>
        /// Afecta líneas de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_LINEAS = "00007";

        /// <summary>
        /// Afecta marcas de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_MARCAS = "00008";

        /// <summary>
        /// Afecta municipios de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_MUNICIPIOS = "00009";

        /// <summary>
        /// Afecta proveedores de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_PROVEEDORES = "00010";

        /// <summary>
        /// Afecta sucursales de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_SUCURSALES = "00011";

        /// <summary>
        /// Afecta usuarios de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_USUARIOS = "00012";

        /// <summary>
        /// Determina si se consulta NET en lugar de SQL en pantallas.
        /// </summary>
        public static readonly string ACTUALIZACION_AUTOMÁTICA = "00013";

        /// <summary>
        /// Determina si se debe de mostrar el folio rojo y verde por separado.
        /// </summary>
        public static readonly string FOLIO_DOBLE_EN_NOTA = "00014";

        /// <summary>
        /// Determina si existe en frente al momento de realizar la venta.
        /// </summary>
        public static readonly string CONSULTAR_EXISTENCIA_FRENTE = "00015";

        /// <summary>
        /// Determina si se permite la venta de productos no disponibles.
        /// </summary>
        public static readonly string PERMITE_VENTA_PRODUCTOS_NO_DISPONIBLES = "00016";

        /// <summary>
        /// Afecta camiones de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_CAMIONES = "00017";

        /// <summary>
        /// Afecta ubicaciones de quadavia.
        /// </summary>
        public static readonly string AFECTAR_INTERNET_UBICACIONES = "00018";

        /// <summary>
        /// Determina si creditos aparecen en tablero de pedidos o no.
        /// </summary>
        public static readonly string CREDITOS_EN_TABLERO_PEDIDOS = "00019";

        /// <summary>
        /// Determina si créditos aparecen en tablero de pagos o no.
        /// </summary>
        public static readonly string CREDITOS_EN_TABLERO_PAGOS = "00020";

        /// <summary>
        /// Determina si muestra el folio remisiones rojo.
        /// </summary>
        public static readonly string FOLIO_ROJO_REMISIONES = "00021";

        /// <summary>
        /// Determina si muestra el folio traspasos rojo.
        /// </summary>
        public static readonly string FOLIO_ROJO_TRASPASOS = "00022";

        /// <summary>
        /// Determina si se puede hacer devoluciones a clientes sólo cuando el pedido ya esta pagado.
        /// </summary>
        public static readonly string DEVOLUCIONES_SOLO_PAGADOS = "00023";

        /// <summary>
        /// Procesar facturas automáticamente.
        /// </summary>
        public static readonly string PROCESAR_FACTURAS_PROGRAMADAS = "00024";

        /// <summary>
        /// Utilizar impresora XPS para imprimir.
        /// </summary>
        public static readonly string IMPRIMIR_XPS = "00025";

        /// <summary>
        /// Deshabilita aparición en Ventana del Tablero de Ventas.
        /// </summary>
        public static readonly string EVITAR_MOVIMIENTO_VENTANA = "00026";

        /// <summary>
        /// Evita buscar pagos de folios rojos.
        /// </summary>
        public static readonly string BLOQUEAR_PAGO_FOLIO_ROJO = "00027";

        /// <summary>
        /// Determina si se muestra la comisión en pagos.
        /// </summary>
        public static readonly string MOSTRAR_COMISION_PAGOS = "00028";

        /// <summary>
        /// Permite generar cortes extras al empleado.
        /// </summary>
        public static readonly string VALIDAR_CORTE_DIA_EXTRA = "00029";

        /// <summary>
        /// Evita que se generen en un préstamo intereses cuando el día de vencimiento es en miércoles.
        /// </summary>
        public static readonly string VALIDAR_CORTE_PRESTAMO_MIERCOLES = "00030";

        /// <summary>
        /// Cargar la reincorporación del cortes adelanto de incapacidad.
        /// </summary>
        public static readonly string CARGO_REINCORPORACION_INCAPACIDAD = "00031";

        /// <summary>
        /// Asigna el código del colaborador de manera automática.
        /// </summary>
        public static readonly string ASIGNAR_CODIGO_EMPLEADO_AUTOMATICO = "00032";

        /// <summary>
        /// Obtiene si se migran las nominas.
        /// </summary>
        public static readonly string MIGRAR_NOMINAS = "00033";

        /// <summary>
        /// Obtiene si se descargan las nominas.
        /// </summary>
        public static readonly string DESCARGAR_NOMINAS = "00034";

        /// <summary>
        /// Determina si se cargan las promos del catálogo de productos.
        /// </summary>
        public static readonly string VER_PROMOS_PRODUCTOS = "00035";

        /// <summary>
        /// Obtiene si imprime traspasos en la otra impresora
        /// </summary>
        public static readonly string IMPRESORA_TRANSFERENCIAS = "00036";

        /// <summary>
        /// Determina si se cargan las extensiones de login automatico
        /// </summary>
        public static readonly string VER_EXTENSIONES = "00037";

        /// <summary>
        /// Obtiene el valor del uso de clave de personal
        /// </summary>
        public static readonly string USO_CLAVE_PERSONAL = "00038";

        /// <summary>
        /// Determina si se imprimen datos de impresión para Mejoravit
        /// </summary>
        public static readonly string IMPRIMIR_MEJORAVIT_DATOS_MATRIZ = "00039";

        /// <summary>
        /// Mostrar comentarios al buscar la remisión
        /// </summary>
        public static readonly string MOSTRAR_COMENTARIOS_AL_BUSCAR_REMISION = "00040";

        /// <summary>
        /// Mostrar mensajes de confirmación
        /// </summary>
        public static readonly string MOSTRAR_MENSAJE_DE_CONFIRMACION = "00041";

        /// <summary>
        /// Determina si el programa se ocupará con nueva estructura de facturación
        /// </summary>
        public static readonly string NUEVA_FACTURACION = "00042";

        /// <summary>
        /// Parametro para habilitar el uso de codigos de personal para nominas
        /// </summary>
        public static readonly string USO_CLAVE_PERSONAL_NOMINA = "00043";

        /// <summary>
        /// Determina se es posible acceder al reporte de movimientos
        /// </summary>

        public static readonly string EVITAR_TODOS_REPORTE_MOVIMIENTOS = "00044";

        /// <summary>
        /// Determina si se permiten varios correos en el envío de facturas
        /// </summary>

        public static readonly string MULTICORREOS_ENVIO_FACTURAS = "00045";

        /// <summary>
        /// Determina si el sistema dara la opción de enlistar los pedidos del día a imprimir
        /// </summary>

        public static readonly string VALIDAR_PEDIDOS_DEL_DIA_CLIENTE = "00046";

        /// <summary>
        /// Para imprimir la estrellita que es igual al estatus que sale en tablero de pedidos
        /// </summary>

        public static readonly string IMPRIMIR_ESTRELLITA = "00047";

        /// <summary>
        /// Valida que guardemos las relaciones cliente a domicilios (Similares)
        /// </summary>

        public static readonly string BUSCAR_DOMICILIOS_SIMILARES = "00048";

        /// <summary>
        /// Determina si las promociones se cargan desde la tabla de productos/promosdetalle
        /// </summary>

        public static readonly string CARGAR_PROMOCIONES_DESDE_PRODUCTOS = "00049";

        /// <summary>
        /// Determina si mostramos la ventana de tablero de notificaciones
        /// </summary>

        public static readonly string VER_TABLERO_NOTIFICACIONES = "00050";

        /// <summary>
        /// Imprimir tipo image 
        /// </summary>

        public static readonly string IMPRESION_EN_IMAGEN = "00051";

        /// <summary>
        /// Para obtener si la encuesta va a ser un cuestionario o un link a la pagina web
        /// </summary>
        public static readonly string ENCUESTA_WEB = "00052";

        /// <summary>
        /// Para autorizar en tablero de ventas
        /// </summary>
        public static readonly string AUTORIZA_CANCELACION_TICKETS = "00053";

        /// <summary>
        /// Para verificar si se quiere colocar la ventana de asignaciones en flujo
        /// </summary>
        public static readonly string ASIGNACION_EN_FLUJO = "00054";

        /// <summary>
        /// Para verificar si se quiere mostrar que aun no se deben habilitar los rfc de SignalR(Segunda Fase de nueva facturacion)
        /// </summary>
        public static readonly string FACTURACION_SIGNAL_R = "00055";
    }
}
