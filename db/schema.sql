-- Tables and columns that the shipped queries of the jobs use (MariaDB).
-- Names come from Common.Objetos.Tablas.

CREATE TABLE movimiento_sucursal (
    idMovimientoSucursal BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idEntidad BIGINT NOT NULL,
    descripcion VARCHAR(500),
    tipoMovimiento INT NOT NULL DEFAULT 0,
    modoMovimiento INT NOT NULL DEFAULT 0,
    codigoModelo INT NOT NULL DEFAULT 0,
    identificador INT NOT NULL DEFAULT 0,
    idSucursalOrigen BIGINT NOT NULL DEFAULT 0,
    estatus INT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50)
);

CREATE TABLE dia_festivo (
    idDiaFestivo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    fecha DATETIME NOT NULL,
    descripcion VARCHAR(200),
    estatus INT NOT NULL DEFAULT 1,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50)
);

-- Data-access layer, first models: ExtensionModelo, ErrorModelo, DisponibilidadProductoModelo, EmpleadoModelo
-- (with PersonaModelo and AreaModelo).

CREATE TABLE extension (
    idExtension BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100),
    extension VARCHAR(20),
    horaComidaSemana VARCHAR(20),
    horaComidaFin VARCHAR(20),
    aplicaHoraComida TINYINT(1) NOT NULL DEFAULT 0,
    comiendo TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE error (
    idError BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    mensaje TEXT,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME
);

CREATE TABLE disponibilidad_producto (
    idDisponibilidadProducto INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    descripcion VARCHAR(100),
    estatus INT NOT NULL DEFAULT 1
);

CREATE TABLE sucursal (
    idSucursal BIGINT NOT NULL PRIMARY KEY,
    descripcion VARCHAR(100),
    abreviatura VARCHAR(10)
);

CREATE TABLE pais (
    clave VARCHAR(5) NOT NULL PRIMARY KEY,
    nacionalidad VARCHAR(100)
);

CREATE TABLE puesto (
    idPuesto INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    descripcion VARCHAR(100)
);

CREATE TABLE persona (
    idPersona BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100),
    apellidoPaterno VARCHAR(100),
    apellidoMaterno VARCHAR(100),
    fechaNacimiento DATETIME,
    curp VARCHAR(20),
    rfc VARCHAR(15),
    tipoPersona VARCHAR(1),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME
);

CREATE TABLE empleado (
    idEmpleado BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigo VARCHAR(20),
    idPersona BIGINT NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    estatus INT NOT NULL DEFAULT 1,
    telefono VARCHAR(20),
    celular VARCHAR(20),
    idPuesto INT NOT NULL DEFAULT 0,
    idCategoria INT NOT NULL DEFAULT 0,
    seguroSocial VARCHAR(20),
    sueldo DOUBLE NOT NULL DEFAULT 0,
    fechaIngreso DATETIME,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    idArea BIGINT NOT NULL DEFAULT 0,
    ajuste DOUBLE NOT NULL DEFAULT 0,
    montoFalta DOUBLE NOT NULL DEFAULT 0,
    montoFaltaJustificada DOUBLE NOT NULL DEFAULT 0,
    nacionalidad VARCHAR(5),
    montoInfonavit DOUBLE NOT NULL DEFAULT 0,
    procesarInfonavit TINYINT(1) NOT NULL DEFAULT 0,
    clavePersonal VARCHAR(20),
    atiende VARCHAR(100),
    realizaEntregas TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE empleado_area (
    idEmpleadoArea BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idEmpleado BIGINT NOT NULL,
    idArea BIGINT NOT NULL
);

-- Data-access layer, first models: EncuestaModelo, SelloModelo, AccesoQrModelo.

CREATE TABLE encuesta (
    idEncuesta INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    consecutivo INT NOT NULL DEFAULT 0,
    pregunta VARCHAR(500),
    tipo INT NOT NULL DEFAULT 0,
    tipoRespuesta INT NOT NULL DEFAULT 0
);

CREATE TABLE respuesta_encuesta (
    idRespuestaEncuesta BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idPreguntaEncuesta BIGINT NOT NULL,
    idElemento BIGINT NOT NULL,
    respuesta VARCHAR(100),
    usuario VARCHAR(50),
    fecha DATETIME,
    tipo INT NOT NULL DEFAULT 0
);

CREATE TABLE encuesta_elemento (
    idEncuestaElemento BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idElemento BIGINT NOT NULL,
    tipoEncuesta INT NOT NULL DEFAULT 0,
    observaciones VARCHAR(500),
    nombreCliente VARCHAR(200),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME
);

CREATE TABLE encuesta_respondida (
    idEncuestaRespondida BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigoElemento VARCHAR(20) NOT NULL,
    tipoEncuesta INT NOT NULL DEFAULT 0,
    fecha DATETIME,
    calidadDelProductoRecibido INT NOT NULL DEFAULT -1,
    rapidezServicio INT NOT NULL DEFAULT -1,
    relacionCalidadPrecio INT NOT NULL DEFAULT -1,
    disponibilidadProductos INT NOT NULL DEFAULT -1,
    amabilidadAtencion INT NOT NULL DEFAULT -1,
    nosRecomendarian INT NOT NULL DEFAULT 0,
    imagenNegocio INT NOT NULL DEFAULT -1,
    precios INT NOT NULL DEFAULT -1,
    rapidezAtencion INT NOT NULL DEFAULT -1,
    variedadProductos INT NOT NULL DEFAULT -1,
    productosEncontrados INT NOT NULL DEFAULT 0,
    comoConocio VARCHAR(100),
    comentariosGenerales VARCHAR(500),
    usuarioCreacion VARCHAR(50),
    estatus INT NOT NULL DEFAULT 1
);

CREATE TABLE estructura_carpetas (
    idEstructuraCarpetas BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigo VARCHAR(50) NOT NULL,
    nombreCarpeta VARCHAR(200),
    nivel INT NOT NULL DEFAULT 0,
    porcentaje DOUBLE NOT NULL DEFAULT 0,
    padre VARCHAR(50),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    consecutivo INT NOT NULL DEFAULT 0,
    permiteAgregar TINYINT(1) NOT NULL DEFAULT 0,
    permiteModificar TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE estructura_sucursal (
    idEstructuraSucursal BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigo VARCHAR(50) NOT NULL,
    nombreArchivoCarpeta VARCHAR(300),
    nivel INT NOT NULL DEFAULT 0,
    porcentaje DOUBLE NOT NULL DEFAULT 0,
    padre VARCHAR(50),
    rutaFisica VARCHAR(500),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    consecutivo INT NOT NULL DEFAULT 0,
    tipoArchivo INT NOT NULL DEFAULT 0,
    permiteAgregar TINYINT(1) NOT NULL DEFAULT 0,
    codigoPrincipal VARCHAR(50),
    permiteModificar TINYINT(1) NOT NULL DEFAULT 0,
    estatus INT NOT NULL DEFAULT 1
);

CREATE TABLE acceso_qr (
    idAccesoQr BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idRemision BIGINT NOT NULL,
    consecutivo INT NOT NULL DEFAULT 0,
    numeroViaje INT NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    estatus INT NOT NULL DEFAULT 0
);

CREATE TABLE remision_sucursal (
    idRemisionSucursal BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idRemision BIGINT NOT NULL,
    consecutivo INT NOT NULL DEFAULT 0,
    cliente VARCHAR(300),
    sucursalOrigen BIGINT NOT NULL DEFAULT 0
);

CREATE TABLE cliente (
    idCliente BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idPersona BIGINT NOT NULL,
    telefono VARCHAR(20),
    celular VARCHAR(20),
    recibe VARCHAR(200),
    alerta VARCHAR(500),
    correo VARCHAR(100),
    estatus INT NOT NULL DEFAULT 1,
    aplicaCredito TINYINT(1) NOT NULL DEFAULT 0,
    creditoMaximo DOUBLE NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME
);

CREATE TABLE remision (
    idRemision BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    consecutivo INT NOT NULL DEFAULT 0,
    idCliente BIGINT NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    estatus INT NOT NULL DEFAULT 0,
    pagado TINYINT(1) NOT NULL DEFAULT 0,
    esTransferencia TINYINT(1) NOT NULL DEFAULT 0,
    transferenciaConfirmada INT NOT NULL DEFAULT -1,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    numeroCotizacion INT NOT NULL DEFAULT 0,
    tipo INT NOT NULL DEFAULT 1,
    idDomicilio BIGINT NOT NULL DEFAULT 0,
    fechaEntrega DATETIME,
    recibe VARCHAR(200),
    descuento DOUBLE NOT NULL DEFAULT 0,
    monto DOUBLE NOT NULL DEFAULT 0,
    iva DOUBLE NOT NULL DEFAULT 0,
    parametro DOUBLE NOT NULL DEFAULT 0,
    envio DOUBLE NOT NULL DEFAULT 0,
    envioDomingo DOUBLE NOT NULL DEFAULT 0,
    total DOUBLE NOT NULL DEFAULT 0,
    impreso TINYINT(1) NOT NULL DEFAULT 0,
    atiende VARCHAR(100),
    entrega DATETIME,
    fechaPago DATETIME,
    motivoCancelacion VARCHAR(500),
    llaveComprobante VARCHAR(100),
    esFrente TINYINT(1) NOT NULL DEFAULT 0,
    fleteDomingo TINYINT(1) NOT NULL DEFAULT 0,
    envioExpress TINYINT(1) NOT NULL DEFAULT 0,
    envioCredito TINYINT(1) NOT NULL DEFAULT 0,
    mejoravit TINYINT(1) NOT NULL DEFAULT 0,
    montosCeros TINYINT(1) NOT NULL DEFAULT 0,
    numeroImpresion INT NOT NULL DEFAULT 0,
    usuarioCancelacion VARCHAR(50),
    fechaCancelacion DATETIME,
    comentarios VARCHAR(1000),
    usuarioPago VARCHAR(50),
    sucursalPago BIGINT,
    equipoDeSeguridad TINYINT(1) NOT NULL DEFAULT 0,
    canal INT NOT NULL DEFAULT -1
);

CREATE TABLE camion (
    idCamion BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigoInterno VARCHAR(20),
    nombre VARCHAR(100),
    descripcion VARCHAR(200)
);

CREATE TABLE falla_general_taller (
    idFallaGeneralTaller INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigoFalla VARCHAR(20) NOT NULL,
    descripcion VARCHAR(200),
    fallaPadre VARCHAR(20) DEFAULT '',
    estatus INT NOT NULL DEFAULT 1,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME
);

CREATE TABLE reporte_logistica_taller (
    idReporteLogisticaTaller BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    consecutivo INT NOT NULL DEFAULT 0,
    idCamion BIGINT NOT NULL,
    idChofer BIGINT NOT NULL,
    fallaGeneral VARCHAR(20),
    posibleFalla VARCHAR(20),
    comentarios VARCHAR(500),
    urlMaps VARCHAR(500),
    cargado TINYINT(1) NOT NULL DEFAULT 0,
    noOrillado TINYINT(1) NOT NULL DEFAULT 0,
    telefono VARCHAR(20),
    lugar VARCHAR(200),
    estatus INT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    idOrdenTaller BIGINT,
    fechaModificacion DATETIME
);

-- Warehouse stock movements, employee acquisitions and production
-- (AjustesAlmacenModelo, AdquisicionEmpleadoModelo, ProduccionModelo).

CREATE TABLE producto (
    idProducto BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigoInterno VARCHAR(50),
    descripcion VARCHAR(300),
    cantidadVenta DOUBLE NOT NULL DEFAULT 1,
    idLinea INT NOT NULL DEFAULT 0,
    productoReferencia BIGINT NOT NULL DEFAULT 0,
    peso DOUBLE NOT NULL DEFAULT 0,
    claveProdServ VARCHAR(10),
    claveUnidad VARCHAR(5)
);

CREATE TABLE producto_sucursal (
    idProducto BIGINT NOT NULL,
    idSucursal BIGINT NOT NULL,
    existencia DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (idProducto, idSucursal)
);

CREATE TABLE catalogo_adquisicion (
    codigo VARCHAR(20) NOT NULL PRIMARY KEY,
    descripcion VARCHAR(200)
);

CREATE TABLE adquisicion_empleado (
    idAdquisicionEmpleado BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idEmpleado BIGINT NOT NULL,
    codigoConcepto VARCHAR(20),
    comentarios VARCHAR(500),
    monto DOUBLE NOT NULL DEFAULT 0,
    fecha DATETIME,
    estatus INT NOT NULL DEFAULT 0,
    tipo INT NOT NULL DEFAULT 0,
    periodos INT NOT NULL DEFAULT 0,
    consecutivo INT NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    comentariosEstatus VARCHAR(500),
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50),
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50)
);

CREATE TABLE producto_adquisicion (
    idProductoAdquisicion INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idAdquisicion BIGINT NOT NULL,
    idProducto BIGINT NOT NULL,
    cantidad DOUBLE NOT NULL DEFAULT 0,
    precio DOUBLE NOT NULL DEFAULT 0,
    importe DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE produccion (
    idProduccion BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    solicita VARCHAR(100),
    entrega VARCHAR(100),
    consecutivo INT NOT NULL DEFAULT 0,
    estatus INT NOT NULL DEFAULT 0,
    comentarios VARCHAR(500),
    usuarioCancelacion VARCHAR(50),
    fechaCancelacion DATETIME,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50),
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50),
    revisa VARCHAR(100),
    productoBase BIGINT NOT NULL DEFAULT 0,
    cantidadProductoBase DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE producto_produccion (
    idProductoProduccion BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idProduccion BIGINT NOT NULL,
    idProducto BIGINT NOT NULL,
    cantidadSolicitada DOUBLE NOT NULL DEFAULT 0,
    cantidadProducida DOUBLE NOT NULL DEFAULT 0,
    comentarios VARCHAR(500)
);

CREATE TABLE ajustes_almacen (
    idAjusteAlmacen INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idProducto BIGINT NOT NULL,
    descripcion VARCHAR(300),
    idSucursal BIGINT NOT NULL,
    tipo INT NOT NULL DEFAULT 0,
    fecha DATETIME,
    origen INT NOT NULL DEFAULT 0,
    idUsuario BIGINT NOT NULL DEFAULT 0,
    idOrigen BIGINT NOT NULL DEFAULT 0,
    numeroOrigen INT NOT NULL DEFAULT 0,
    cantidad DOUBLE NOT NULL DEFAULT 0,
    cantidadAnterior DOUBLE NOT NULL DEFAULT 0,
    cantidadPosterior DOUBLE NOT NULL DEFAULT 0,
    cantidadVenta DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE ajuste_almacen_elemento (
    id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idElemento BIGINT NOT NULL,
    tipoElemento INT NOT NULL,
    numeroViaje INT NOT NULL DEFAULT 1,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50)
);

-- Workshop: orders, spare parts and workshop stock adjustments (OrdenTallerModelo, RefaccionModelo,
-- AjustesTallerModelo).
CREATE TABLE orden_taller (
    idOrdenTaller BIGINT NOT NULL PRIMARY KEY,
    idCamion BIGINT NOT NULL,
    consecutivo INT NOT NULL DEFAULT 0,
    fechaOrden DATETIME,
    tipoOrden INT NOT NULL DEFAULT 0,
    observaciones VARCHAR(1000),
    tipoProgramacion INT NOT NULL DEFAULT 0,
    tiempoEspera INT NOT NULL DEFAULT 0,
    estatus INT NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    idChofer BIGINT NOT NULL DEFAULT 0,
    lugar INT NOT NULL DEFAULT 0,
    estatusUnidad INT NOT NULL DEFAULT 0,
    clasificacion INT NOT NULL DEFAULT 0,
    diagnosticoRapido VARCHAR(1000)
);

CREATE TABLE flujo_orden_taller (
    idFlujoOrdenTaller INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    estatus INT NOT NULL DEFAULT 0,
    comentarioReportado VARCHAR(500),
    usuarioReportado VARCHAR(50),
    fechaReportado DATETIME,
    maquinaReportado VARCHAR(100),
    comentarioRevision VARCHAR(500),
    usuarioRevision VARCHAR(50),
    fechaRevision DATETIME,
    maquinaRevision VARCHAR(100),
    comentarioEnTaller VARCHAR(500),
    usuarioEnTaller VARCHAR(50),
    fechaEnTaller DATETIME,
    maquinaEnTaller VARCHAR(100),
    comentarioFinalizado VARCHAR(500),
    usuarioFinalizado VARCHAR(50),
    fechaFinalizado DATETIME,
    maquinaFinalizado VARCHAR(100),
    comentarioEntregado VARCHAR(500),
    usuarioEntregado VARCHAR(50),
    fechaEntregado DATETIME,
    maquinaEntregado VARCHAR(100),
    comentarioCancelado VARCHAR(500),
    usuarioCancelado VARCHAR(50),
    fechaCancelado DATETIME,
    maquinaCancelado VARCHAR(100)
);

CREATE TABLE orden_taller_revision (
    idOrdenTallerRevision INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    tiempoEstimado VARCHAR(50),
    trabajoRealizar VARCHAR(1000),
    mecanicoAsignado BIGINT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    comentarios VARCHAR(1000),
    seUsaronRefacciones TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE orden_taller_en_taller (
    idOrdenTallerEnTaller INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    observaciones VARCHAR(1000),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME
);

CREATE TABLE orden_taller_finalizado (
    idOrdenTallerFinalizado INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    tipoReparacion INT NOT NULL DEFAULT 0,
    horasTrabajo DOUBLE NOT NULL DEFAULT 0,
    observaciones VARCHAR(1000),
    mecanicoAsignado BIGINT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    montoTotal DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE orden_taller_entregado (
    idOrdenTallerEntregado INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    entregadoA VARCHAR(200),
    observaciones VARCHAR(1000),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME
);

CREATE TABLE orden_taller_falla (
    idOrdenTallerFalla INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    codigoFalla VARCHAR(20) NOT NULL,
    origen INT NOT NULL DEFAULT 0,
    comentarios VARCHAR(500)
);

CREATE TABLE categoria_refaccion (
    idCategoriaRefaccion INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    descripcion VARCHAR(100),
    estatus INT NOT NULL DEFAULT 1
);

CREATE TABLE refaccion (
    idRefaccion BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigo VARCHAR(50) NOT NULL,
    descripcion VARCHAR(200),
    precio DOUBLE NOT NULL DEFAULT 0,
    usos VARCHAR(500),
    existencia DOUBLE NOT NULL DEFAULT 0,
    zona VARCHAR(50),
    estatus INT NOT NULL DEFAULT 1,
    idUnidadCompra INT NOT NULL DEFAULT 0,
    idProveedor BIGINT NOT NULL DEFAULT 0,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50),
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50),
    numeroParte VARCHAR(50),
    idCategoriaRefaccion INT NOT NULL DEFAULT 0
);

CREATE TABLE refaccion_servicio (
    idRefaccionServicio INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idServicioCamion BIGINT NOT NULL,
    idRefaccion BIGINT NOT NULL,
    cantidad DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE refaccion_en_taller (
    idRefaccionEnTaller INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    idRefaccion BIGINT NOT NULL,
    cantidad DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE ajustes_taller (
    idAjusteTaller BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idRefaccion BIGINT NOT NULL,
    descripcion VARCHAR(200),
    fecha DATETIME,
    origen INT NOT NULL DEFAULT 0,
    idUsuario BIGINT NOT NULL DEFAULT 0,
    idOrigen BIGINT NOT NULL DEFAULT 0,
    numeroOrigen INT NOT NULL DEFAULT 0,
    cantidad DOUBLE NOT NULL DEFAULT 0,
    cantidadAnterior DOUBLE NOT NULL DEFAULT 0,
    cantidadPosterior DOUBLE NOT NULL DEFAULT 0
);

-- Sales notes (RemisionModelo) with their customers' credit, payments, incidences, invoicing codes,
-- comments and delivery flow (ClienteModelo, CreditoModelo, PagoModelo, CFDIComprobanteModelo, AuditoriaModelo,
-- DevolucionModelo, SucursalModelo).

CREATE TABLE producto_remision (
    idProductoRemision INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idRemision BIGINT NOT NULL,
    idProducto BIGINT NOT NULL,
    cantidad DOUBLE NOT NULL DEFAULT 0,
    cantidadEnviar DOUBLE NOT NULL DEFAULT 0,
    precio DOUBLE NOT NULL DEFAULT 0,
    importe DOUBLE NOT NULL DEFAULT 0,
    iva DOUBLE NOT NULL DEFAULT 0,
    subtotal DOUBLE NOT NULL DEFAULT 0,
    descuento DOUBLE NOT NULL DEFAULT 0,
    total DOUBLE NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    atipica TINYINT(1) NOT NULL DEFAULT 0,
    consecutivoPromocion INT NOT NULL DEFAULT 0,
    idIncidenciaCliente BIGINT NOT NULL DEFAULT 0,
    precioCompra DOUBLE NOT NULL DEFAULT 0,
    idProductoPromocion BIGINT NOT NULL DEFAULT 0,
    descripcion VARCHAR(300)
);

CREATE TABLE flujo_remision (
    idRemision BIGINT NOT NULL,
    numeroViaje INT NOT NULL DEFAULT 1,
    estatus INT NOT NULL DEFAULT 0,
    fechaEstatus DATETIME,
    fechaGuardado DATETIME,
    fechaImpreso DATETIME,
    usuarioImpresion VARCHAR(50),
    maquinaImpresion VARCHAR(100),
    impresora VARCHAR(200),
    fechaProceso DATETIME,
    usuarioProceso VARCHAR(50),
    fechaCargando DATETIME,
    usuarioCargando VARCHAR(50),
    fechaRuta DATETIME,
    usuarioRuta VARCHAR(50),
    chofer BIGINT NOT NULL DEFAULT -1,
    checador BIGINT NOT NULL DEFAULT -1,
    idCamion BIGINT NOT NULL DEFAULT -1,
    observacionSalida VARCHAR(500),
    fechaEntregado DATETIME,
    usuarioEntregado VARCHAR(50),
    observacionEntrega VARCHAR(500),
    fechaCancelado DATETIME,
    usuarioCancelado VARCHAR(50),
    motivoCancelacion VARCHAR(500),
    usuarioClienteLleva VARCHAR(50),
    fechaClienteLleva DATETIME,
    maquinaClienteLleva VARCHAR(100),
    usuarioFrente VARCHAR(50),
    fechaFrente DATETIME,
    maquinaFrente VARCHAR(100),
    idSucursalFrente BIGINT NOT NULL DEFAULT -1,
    fechaNoEntregado DATETIME,
    usuarioNoEntregado VARCHAR(50),
    observacionNoEntregado VARCHAR(500),
    costoViaje DOUBLE NOT NULL DEFAULT 0,
    viajeCompleto VARCHAR(2) NOT NULL DEFAULT '1',
    tipoViaje VARCHAR(20),
    esFaltante TINYINT(1) NOT NULL DEFAULT 0,
    abonoOriginal DOUBLE NOT NULL DEFAULT 0,
    faltanteOriginal DOUBLE NOT NULL DEFAULT 0,
    montoOriginal DOUBLE NOT NULL DEFAULT 0,
    pagado TINYINT(1) NOT NULL DEFAULT 0,
    usuarioAsignado VARCHAR(50),
    kmInicial DOUBLE NOT NULL DEFAULT 0,
    kmFinal DOUBLE NOT NULL DEFAULT 0,
    llegadaCliente TIME,
    salidaCliente TIME,
    areaAsignada BIGINT NOT NULL DEFAULT 0,
    PRIMARY KEY (idRemision, numeroViaje)
);

CREATE TABLE credito (
    idCredito BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idCliente BIGINT NOT NULL,
    creditoActual DOUBLE NOT NULL DEFAULT 0,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50),
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50)
);

CREATE TABLE movimientos_credito (
    idMovimientoCredito BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idCredito BIGINT NOT NULL,
    tipo INT NOT NULL DEFAULT 0,
    origen INT NOT NULL DEFAULT 0,
    fechaOrigen DATETIME,
    idSucursal BIGINT NOT NULL,
    folio INT NOT NULL DEFAULT 0,
    comentarios VARCHAR(500),
    montoInicial DOUBLE NOT NULL DEFAULT 0,
    monto DOUBLE NOT NULL DEFAULT 0,
    montoFinal DOUBLE NOT NULL DEFAULT 0,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50),
    procesado TINYINT(1) NOT NULL DEFAULT 0,
    idRemision BIGINT NOT NULL DEFAULT 0,
    referencia VARCHAR(100),
    idFormaPago INT NOT NULL DEFAULT -1,
    idSucursalPago BIGINT,
    fechaProceso DATETIME
);

CREATE TABLE pago (
    idPago INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    elemento INT NOT NULL,
    idElemento BIGINT NOT NULL,
    idFormaPago INT NOT NULL DEFAULT 0,
    monto DOUBLE NOT NULL DEFAULT 0,
    estatus INT NOT NULL DEFAULT 0,
    fecha DATETIME,
    usuario VARCHAR(50)
);

CREATE TABLE incidencia_cliente (
    idIncidenciaCliente BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idCliente BIGINT NOT NULL,
    estatus INT NOT NULL DEFAULT 0,
    descripcion VARCHAR(500),
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50),
    comentarioEstatus VARCHAR(500),
    sucursalEstatus BIGINT
);

CREATE TABLE codigo_factura (
    idCodigoFactura BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    elemento INT NOT NULL,
    idElemento BIGINT NOT NULL,
    codigoFacturacion VARCHAR(50) NOT NULL,
    idSucursal BIGINT NOT NULL,
    estatus INT NOT NULL DEFAULT 0
);

CREATE TABLE comentario_remision (
    idComentarioRemision INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    consecutivo INT NOT NULL DEFAULT 0,
    idRemision BIGINT NOT NULL,
    comentarios VARCHAR(1000),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    elemento INT NOT NULL DEFAULT 1,
    esCodigoQR TINYINT(1) NOT NULL DEFAULT 0,
    tieneEnvio TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE auditoria (
    idAuditoria INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    evento VARCHAR(1000),
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioAutorizacion VARCHAR(50),
    impresora VARCHAR(200),
    maquina VARCHAR(100)
);

CREATE TABLE devolucion (
    idDevolucion BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    elemento INT NOT NULL,
    idElemento BIGINT NOT NULL
);

CREATE TABLE datos_fiscales (
    idDatosFiscales BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    regimenFiscal VARCHAR(10),
    usoCfdi VARCHAR(10)
);

-- Electronic invoicing: FacturaService on the CONTPAQi SDK stand-in and the invoice portal
-- (CFDIComprobanteModelo's Contpaqi documents, ReporteSqlModelo, FacturaPortalModelo).
CREATE TABLE contpaqi_configuracion (
    idConfiguracionContpaq INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SdkRutaEjecutables VARCHAR(300),
    SdkSistema VARCHAR(50),
    SdkUsuario VARCHAR(50),
    SdkClave VARCHAR(50),
    SdkRutaEmpresa VARCHAR(300),
    SdkRutaReporte VARCHAR(300),
    SdkRutaComprobantes VARCHAR(300),
    sistemaOrigen INT NOT NULL DEFAULT 0,
    codigoConcepto VARCHAR(30),
    serie VARCHAR(20),
    passwordEmisor VARCHAR(100),
    maquina VARCHAR(100),
    idSucursal BIGINT NOT NULL,
    tipo VARCHAR(30),
    sistema VARCHAR(30),
    url VARCHAR(300),
    estatus TINYINT(1) NOT NULL DEFAULT 1,
    idEmpresaContpaq INT NOT NULL DEFAULT 0
);

CREATE TABLE contpaqi_folio (
    idSucursal BIGINT NOT NULL,
    serie VARCHAR(20) NOT NULL,
    idEmpresaContpaq INT NOT NULL,
    codigoConcepto VARCHAR(30) NOT NULL,
    folio INT NOT NULL DEFAULT 0,
    PRIMARY KEY (idSucursal, serie, idEmpresaContpaq, codigoConcepto)
);

CREATE TABLE contpaqi_documento (
    idDocumentoContpaqi BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    elemento INT NOT NULL DEFAULT 0,
    idElemento BIGINT NOT NULL DEFAULT 0,
    serie VARCHAR(20),
    folio INT NOT NULL DEFAULT 0,
    codigoConcepto VARCHAR(30),
    idSucursal BIGINT NOT NULL DEFAULT 0,
    idDocumento INT NOT NULL DEFAULT 0,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50),
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50),
    timbrado TINYINT(1) NOT NULL DEFAULT 0,
    fechaTimbrado DATETIME,
    usuarioTimbrado VARCHAR(50),
    moneda INT NOT NULL DEFAULT 0,
    formaPago VARCHAR(10),
    metodoPago VARCHAR(10),
    regimenFiscal VARCHAR(10),
    usoCfdi VARCHAR(10),
    documentosGenerados TINYINT(1) NOT NULL DEFAULT 0,
    idEmpresaContpaq INT NOT NULL DEFAULT 0,
    rutaDocumentos VARCHAR(300),
    idDatosFiscales BIGINT NOT NULL DEFAULT 0,
    consecutivoElemento INT NOT NULL DEFAULT 0,
    razonSocialGenerica VARCHAR(300),
    correoGenerico VARCHAR(300),
    mensaje VARCHAR(1000),
    observaciones VARCHAR(1000),
    seccionada TINYINT(1) NOT NULL DEFAULT 0,
    numeroSeccion INT NOT NULL DEFAULT 0,
    idSeccionFactura BIGINT NOT NULL DEFAULT 0,
    monto DOUBLE NOT NULL DEFAULT 0,
    sucursalElemento BIGINT NOT NULL DEFAULT 0,
    fechaElemento DATETIME,
    seccionadaLibre TINYINT(1) NOT NULL DEFAULT 0,
    nuevoProceso TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE cfdi_seccion_factura (
    idSeccionFactura BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    elemento INT NOT NULL DEFAULT 0,
    idElemento BIGINT NOT NULL DEFAULT 0,
    numeroSeccion INT NOT NULL DEFAULT 0,
    serie VARCHAR(20),
    folio VARCHAR(20),
    monto DOUBLE NOT NULL DEFAULT 0,
    idDocumentoContpaq BIGINT NOT NULL DEFAULT 0,
    timbrado INT NOT NULL DEFAULT 0,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50)
);

CREATE TABLE cfdi_producto_seccion_factura (
    idProductoSeccionFactura INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idSeccionFactura BIGINT NOT NULL,
    idProducto BIGINT NOT NULL,
    cantidad DOUBLE NOT NULL DEFAULT 0,
    precio DOUBLE NOT NULL DEFAULT 0,
    iva DOUBLE NOT NULL DEFAULT 0,
    total DOUBLE NOT NULL DEFAULT 0,
    numeroSeccion INT NOT NULL DEFAULT 0,
    idElemento BIGINT NOT NULL DEFAULT 0
);

-- Tables of the CONTPAQi Comercial company that ConsultaReporteSql reads (written by the SDK stand-in, as CONTPAQi does).
CREATE TABLE comercial_productos (
    CIDPRODUCTO INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CCODIGOPRODUCTO VARCHAR(30) NOT NULL,
    CSTATUSPRODUCTO INT NOT NULL DEFAULT 1
);

CREATE TABLE comercial_documento (
    CIDDOCUMENTO INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CSERIEDOCUMENTO VARCHAR(20),
    CFOLIO DOUBLE NOT NULL DEFAULT 0,
    CTOTAL DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE comercial_movimientos (
    CIDMOVIMIENTO INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CIDDOCUMENTO INT NOT NULL,
    CIDPRODUCTO INT NOT NULL,
    CTOTAL DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE portal_facturas (
    idFacturaPortal BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigoFacturacion VARCHAR(50) NOT NULL,
    idDatosFiscales BIGINT NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    serie VARCHAR(20),
    folio INT,
    total DOUBLE NOT NULL DEFAULT 0,
    comentarios VARCHAR(1000),
    estatus INT NOT NULL DEFAULT 0,
    estatusElemento INT,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME,
    idDocumento INT NOT NULL DEFAULT 0,
    formaPago VARCHAR(10),
    regimenFiscal VARCHAR(10),
    usoCfdi VARCHAR(10),
    fechaElemento DATETIME,
    consecutivoElemento INT,
    tipoElemento INT NOT NULL DEFAULT 0,
    idElemento BIGINT NOT NULL DEFAULT 0,
    intentos INT NOT NULL DEFAULT 0,
    contacto VARCHAR(300)
);

CREATE TABLE producto_contpaqi (
    idProductoContpaqi BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idFacturaPortal BIGINT NOT NULL,
    idProducto BIGINT NOT NULL,
    codigoProducto VARCHAR(30),
    codigoUnidadBase VARCHAR(30),
    controlExistencia INT NOT NULL DEFAULT 0,
    tipoProducto INT NOT NULL DEFAULT 0,
    fechaAltaProducto DATE,
    codigoAlmacen VARCHAR(10),
    unidades DOUBLE NOT NULL DEFAULT 0,
    precio DOUBLE NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME
);

CREATE TABLE producto_envio (
    idProductoEnvio INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idRemisionEnvio BIGINT NOT NULL,
    tipoElemento INT NOT NULL DEFAULT 0,
    numeroViaje INT NOT NULL DEFAULT 1,
    idProductoRemision INT NOT NULL DEFAULT 0,
    idProducto BIGINT NOT NULL,
    cantidad DOUBLE NOT NULL DEFAULT 0,
    cantidadEnviar DOUBLE NOT NULL DEFAULT 0,
    precio DOUBLE NOT NULL DEFAULT 0,
    importe DOUBLE NOT NULL DEFAULT 0,
    iva DOUBLE NOT NULL DEFAULT 0,
    subtotal DOUBLE NOT NULL DEFAULT 0,
    descuento DOUBLE NOT NULL DEFAULT 0,
    total DOUBLE NOT NULL DEFAULT 0,
    idSucursal BIGINT NOT NULL DEFAULT 0,
    precioCompra DOUBLE NOT NULL DEFAULT 0,
    idProductoPromocion BIGINT NOT NULL DEFAULT 0
);

CREATE TABLE traspaso (
    idTraspaso BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    consecutivo INT NOT NULL DEFAULT 0
);

CREATE TABLE flujo_traspaso (
    idTraspaso BIGINT NOT NULL,
    numeroViaje INT NOT NULL DEFAULT 1,
    estatus INT NOT NULL DEFAULT 0,
    fechaEstatus DATETIME,
    chofer BIGINT NOT NULL DEFAULT -1,
    usuarioAsignado VARCHAR(50),
    pagado TINYINT(1) NOT NULL DEFAULT 0,
    viajeCompleto VARCHAR(2) NOT NULL DEFAULT '1',
    abonoOriginal DOUBLE NOT NULL DEFAULT 0,
    faltanteOriginal DOUBLE NOT NULL DEFAULT 0,
    montoOriginal DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (idTraspaso, numeroViaje)
);

-- Rentals (RentaModelo).

CREATE TABLE renta (
    idRenta BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    consecutivo INT NOT NULL DEFAULT 0,
    dias INT NOT NULL DEFAULT 0,
    secciones INT NOT NULL DEFAULT 0,
    tipo INT NOT NULL DEFAULT 1,
    idCliente BIGINT NOT NULL,
    idDomicilio BIGINT NOT NULL DEFAULT 0,
    fechaInicio DATETIME,
    fechaFin DATETIME,
    idSucursal BIGINT NOT NULL,
    recibe VARCHAR(200),
    estatus INT NOT NULL DEFAULT 0,
    monto DOUBLE NOT NULL DEFAULT 0,
    iva DOUBLE NOT NULL DEFAULT 0,
    total DOUBLE NOT NULL DEFAULT 0,
    impreso TINYINT(1) NOT NULL DEFAULT 0,
    atiende VARCHAR(100),
    fechaPago DATETIME,
    motivoCancelacion VARCHAR(500),
    llaveComprobante VARCHAR(100),
    fleteDomingo TINYINT(1) NOT NULL DEFAULT 0,
    pagado TINYINT(1) NOT NULL DEFAULT 0,
    envioExpress TINYINT(1) NOT NULL DEFAULT 0,
    numeroImpresion INT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioCancelacion VARCHAR(50),
    fechaCancelacion DATETIME,
    comentarios VARCHAR(1000),
    usuarioPago VARCHAR(50),
    sucursalPago BIGINT,
    esTransferencia TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE producto_renta (
    idProductoRenta INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idRenta BIGINT NOT NULL,
    idProducto BIGINT NOT NULL,
    cantidad DOUBLE NOT NULL DEFAULT 0,
    precio DOUBLE NOT NULL DEFAULT 0,
    importe DOUBLE NOT NULL DEFAULT 0,
    iva DOUBLE NOT NULL DEFAULT 0,
    subtotal DOUBLE NOT NULL DEFAULT 0,
    descuento DOUBLE NOT NULL DEFAULT 0,
    total DOUBLE NOT NULL DEFAULT 0,
    idIncidenciaCliente BIGINT NOT NULL DEFAULT 0
);

CREATE TABLE flujo_renta (
    idRenta BIGINT NOT NULL,
    numeroViaje INT NOT NULL DEFAULT 1,
    estatus INT NOT NULL DEFAULT 0,
    fechaGuardado DATETIME,
    fechaEstatus DATETIME,
    impresora VARCHAR(200),
    fechaCancelado DATETIME,
    usuarioCancelado VARCHAR(50),
    motivoCancelacion VARCHAR(500),
    PRIMARY KEY (idRenta, numeroViaje)
);
