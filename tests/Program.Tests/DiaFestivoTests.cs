/*
 * Tests DiaFestivoModelo against the database of the session that Sesion.iniciar loads before each
 * test. Each test uses holiday years no other test touches: 2031, 2032 with an empty 2033, and
 * 2034. The rows the tests leave behind therefore do not disturb checks such as the empty-year
 * one. A save writes the holiday together with its MovimientoSucursal and writes both generated
 * ids back into the objects.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using Domain.Models;
using System;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class DiaFestivoTests
    {
        public DiaFestivoTests()
        {
            Sesion.iniciar();
        }

        /// <summary>
        /// Fills every audit field with the session user and the current time. The attached
        /// movement records an INSERT from the current branch, so the session must already be
        /// loaded.
        /// </summary>
        private static DiaFestivo nuevo(DateTime fecha, string descripcion)
        {
            return new DiaFestivo
            {
                fecha = fecha,
                descripcion = descripcion,
                estatus = 1,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaCreacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now,
                movimientoSucursal = new MovimientoSucursal
                {
                    descripcion = "Alta de día festivo",
                    tipoMovimiento = TipoMovimiento.INSERT,
                    codigoModelo = 1,
                    idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal,
                    usuarioCreacion = UsuarioLoginCache.username,
                    fechaCreacion = DateTime.Now,
                    usuarioModificacion = UsuarioLoginCache.username,
                    fechaModificacion = DateTime.Now
                }
            };
        }

        [Fact]
        public void guardarNuevoYActualizarSeLeenPorAnioIdYFecha()
        {
            DiaFestivoModelo modelo = new DiaFestivoModelo();
            DiaFestivo navidad = nuevo(new DateTime(2031, 12, 25), "Navidad");

            // With id 0, guardar inserts the holiday and returns 1 affected row. It writes the new
            // id back, and the movement's idEntidad points to that same id.
            Assert.Equal(1, modelo.guardar(navidad));
            Assert.True(navidad.idDiaFestivo > 0);
            Assert.True(navidad.movimientoSucursal.idMovimientoSucursal > 0);
            Assert.Equal(navidad.idDiaFestivo, navidad.movimientoSucursal.idEntidad);

            navidad.descripcion = "Navidad (asueto)";
            // The same object, now with its id set, is saved as an update.
            Assert.Equal(1, modelo.guardar(navidad));

            Assert.Equal("Navidad (asueto)", modelo.diasFestivos(2031).Single(d => d.idDiaFestivo == navidad.idDiaFestivo).descripcion);
            // With the last flag false, the lookup goes by id and ignores the date. With it true,
            // the lookup goes by date, and id 0 excludes no record.
            Assert.Equal(new DateTime(2031, 12, 25), modelo.diaFestivo(navidad.idDiaFestivo, DateTime.Now, false).fecha);
            Assert.Equal(navidad.idDiaFestivo, modelo.diaFestivo(0, new DateTime(2031, 12, 25), true).idDiaFestivo);
        }

        [Fact]
        public void porFechaExcluyeSuPropioIdYActualizarSinRegistroNoGuardaNada()
        {
            DiaFestivoModelo modelo = new DiaFestivoModelo();
            DiaFestivo revolucion = nuevo(new DateTime(2032, 11, 20), "Revolución");
            modelo.guardar(revolucion);

            // A lookup by date skips the record whose id is passed, so a holiday never matches its
            // own date.
            Assert.Null(modelo.diaFestivo(revolucion.idDiaFestivo, new DateTime(2032, 11, 20), true));
            Assert.Empty(modelo.diasFestivos(2033));

            DiaFestivo inexistente = nuevo(new DateTime(2032, 1, 1), "No existe");
            inexistente.idDiaFestivo = 999999;
            // Updating an id that does not exist affects 0 rows, and the movement is left unsaved
            // with id 0.
            Assert.Equal(0, modelo.guardar(inexistente));
            Assert.Equal(0, inexistente.movimientoSucursal.idMovimientoSucursal);
        }

        [Fact]
        public void guardaMigradoDescargadoInsertaSoloSiNoExiste()
        {
            DiaFestivoModelo modelo = new DiaFestivoModelo();
            DiaFestivo migrado = nuevo(new DateTime(2034, 5, 1), "Día del trabajo");
            migrado.idDiaFestivo = 777;
            migrado.movimientoSucursal.estatus = 2;

            // A second INSERT for an id that already exists is ignored, so the first description
            // stays. An UPDATE then overwrites it.
            modelo.guardaMigradoDescargado(migrado, TipoMovimiento.INSERT);
            migrado.descripcion = "Repetido";
            modelo.guardaMigradoDescargado(migrado, TipoMovimiento.INSERT);

            Assert.Equal("Día del trabajo", modelo.diaFestivo(777, DateTime.Now, false).descripcion);
            modelo.guardaMigradoDescargado(migrado, TipoMovimiento.UPDATE);
            Assert.Equal("Repetido", modelo.diaFestivo(777, DateTime.Now, false).descripcion);
        }
    }
}
