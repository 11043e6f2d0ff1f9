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

-- Workshop: orders, spare parts and workshop stock adjustments (OrdenTallerModelo, RefaccionModelo,
-- AjustesTallerModelo). camion, empleado and persona hold only the columns that these queries join on.
CREATE TABLE camion (
    idCamion BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigoInterno VARCHAR(50),
    descripcion VARCHAR(200)
);

CREATE TABLE empleado (
    idEmpleado BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idPersona BIGINT
);

CREATE TABLE persona (
    idPersona BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100),
    apellidoPaterno VARCHAR(100),
    apellidoMaterno VARCHAR(100)
);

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

CREATE TABLE orden_taller_falla (
    idOrdenTallerFalla INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    idOrdenTaller BIGINT NOT NULL,
    codigoFalla VARCHAR(20) NOT NULL,
    origen INT NOT NULL DEFAULT 0,
    comentarios VARCHAR(500)
);

CREATE TABLE reporte_logistica_taller (
    idReporteLogisticaTaller INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    consecutivo INT NOT NULL DEFAULT 0,
    idCamion BIGINT NOT NULL,
    lugar VARCHAR(200),
    urlMaps VARCHAR(500),
    fallaGeneral VARCHAR(200),
    posibleFalla VARCHAR(200),
    comentarios VARCHAR(1000),
    estatus INT NOT NULL DEFAULT 0,
    idChofer BIGINT NOT NULL DEFAULT 0,
    telefono VARCHAR(20),
    cargado TINYINT(1) NOT NULL DEFAULT 0,
    noOrillado TINYINT(1) NOT NULL DEFAULT 0,
    idOrdenTaller BIGINT,
    fechaCreacion DATETIME,
    usuarioCreacion VARCHAR(50),
    fechaModificacion DATETIME,
    usuarioModificacion VARCHAR(50)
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
