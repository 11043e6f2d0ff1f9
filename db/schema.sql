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
    idPersona BIGINT NOT NULL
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
    fechaCreacion DATETIME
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
    productoReferencia BIGINT NOT NULL DEFAULT 0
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
-- AjustesTallerModelo). camion, empleado and persona hold only the columns that these queries join on.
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