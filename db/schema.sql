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
    idPersona BIGINT NOT NULL,
    idSucursal BIGINT NOT NULL,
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

CREATE TABLE empleado (
    idEmpleado BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY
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
