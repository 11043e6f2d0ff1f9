/*
 * Integration tests of three catalog models against the test database. guardar inserts when the
 * entity has no id and fills that id, updates it when it does, and returns the number of rows
 * affected. The results are then read back through each model's catalog methods or its own
 * connection.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using Dapper;
using DataAccess.Repositories;
using Domain.Models;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class CatalogosTests
    {
        public CatalogosTests()
        {
            Sesion.iniciar();
        }

        [Fact]
        public void extensionGuardarActualizarYEliminar()
        {
            ExtensionModelo modelo = new ExtensionModelo();
            Extension caja = new Extension { nombre = "CAJA 1", extension = "201", horaComidaSemana = "14:00", horaComidaFin = "13:00", aplicaHoraComida = true };

            // The first save inserts and sets idExtension. The second save updates the same row,
            // which catalogo then shows with extension 202 and comiendo set.
            Assert.Equal(1, modelo.guardar(caja));
            Assert.True(caja.idExtension > 0);
            caja.comiendo = true;
            caja.extension = "202";
            Assert.Equal(1, modelo.guardar(caja));
            Extension leida = modelo.catalogo().Single(e => e.idExtension == caja.idExtension);
            Assert.Equal("202", leida.extension);
            Assert.True(leida.comiendo);

            // Deleting returns 1, and 0 once the row is gone. Saving the deleted extension returns
            // 0, because its id no longer matches a row.
            Assert.Equal(1, modelo.eliminar((int)caja.idExtension));
            Assert.DoesNotContain(modelo.catalogo(), e => e.idExtension == caja.idExtension);
            Assert.Equal(0, modelo.eliminar((int)caja.idExtension));
            Assert.Equal(0, modelo.guardar(caja));
        }

        [Fact]
        public void errorSeGuardaEnLaConexionDeErrores()
        {
            Error error = new Error { mensaje = "No se pudo imprimir el ticket", usuarioCreacion = UsuarioLoginCache.username, fechaCreacion = DateTime.Now };

            Assert.Equal(1, new ErrorModelo().guardar(error));
            // Errors are read through the TipoConexion.Error connection, the one the test expects
            // ErrorModelo to write to.
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Error))
            {
                Assert.Equal("No se pudo imprimir el ticket", conexion.ExecuteScalar<string>("select mensaje from error where idError=@idError", new { error.idError }));
            }
        }

        [Fact]
        public void disponibilidadGuardarYCatalogos()
        {
            DisponibilidadProductoModelo modelo = new DisponibilidadProductoModelo();
            DisponibilidadProducto sobrePedido = new DisponibilidadProducto { descripcion = "SOBRE PEDIDO", estatus = EstatusEntidad.Activo };
            DisponibilidadProducto noSeManeja = new DisponibilidadProducto { descripcion = "NO SE MANEJA", estatus = EstatusEntidad.Activo };

            Assert.Equal(1, modelo.guardar(sobrePedido));
            Assert.Equal(1, modelo.guardar(noSeManeja));
            noSeManeja.estatus = EstatusEntidad.Inactivo;
            Assert.Equal(1, modelo.guardar(noSeManeja));

            Assert.Equal(EstatusEntidad.Inactivo, modelo.catalogo().Single(d => d.idDisponibilidadProducto == noSeManeja.idDisponibilidadProducto).estatus);
            // catalogo(true) adds a placeholder with id -1 in first place and lists only active
            // entries. catalogo(false) has no placeholder.
            List<DisponibilidadProducto> combo = modelo.catalogo(true).ToList();
            Assert.Equal(-1, combo[0].idDisponibilidadProducto);
            Assert.Contains(combo, d => d.idDisponibilidadProducto == sobrePedido.idDisponibilidadProducto);
            Assert.DoesNotContain(combo, d => d.idDisponibilidadProducto == noSeManeja.idDisponibilidadProducto);
            Assert.DoesNotContain(modelo.catalogo(false), d => d.idDisponibilidadProducto == -1);

            // Saving with an id that has no row returns 0 and inserts nothing.
            Assert.Equal(0, modelo.guardar(new DisponibilidadProducto { idDisponibilidadProducto = 99999, descripcion = "NO EXISTE" }));
        }
    }
}
