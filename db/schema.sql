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
