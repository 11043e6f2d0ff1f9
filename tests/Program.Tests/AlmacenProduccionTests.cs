/*
 * Integration tests that run AdquisicionEmpleadoModelo and ProduccionModelo against the test
 * database and check how they move stock. Each test inserts its own products with a starting stock
 * through producto, builds an order with nueva or nuevaAdquisicion, saves it through the model,
 * then reads the branch stock back with existencia and counts the ajustes_almacen rows with
 * movimientos. xUnit builds a new instance for each test, so the constructor's Sesion.iniciar runs
 * before every test. The helpers take the branch and user from UsuarioLoginCache. Assertions only
 * look at ids created in the same test, so rows left by earlier runs do not change the expected
 * numbers.
 */
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class AlmacenProduccionTests
    {
        /// <summary>
        /// Used as a product id that is expected to have no row in producto, so that a production
        /// order refers to a product missing from the catalog.
        /// </summary>
        private const long PRODUCTO_INEXISTENTE = 999999999;

        public AlmacenProduccionTests()
        {
            Sesion.iniciar();
        }

        /// <summary>
        /// Inserts a product whose codigoInterno and descripcion are both the given code, then
        /// gives it a stock row for the current branch. For example, producto("GUANTES", 10)
        /// returns the new id with 10 units in sucursalActual. The second insert goes through
        /// valor&lt;long&gt; only to run it; its result is ignored.
        /// </summary>
        private static long producto(string codigo, double existencia)
        {
            // The insert and LAST_INSERT_ID() travel in one command because BaseDatos.valor opens
            // a new connection on each call, and LAST_INSERT_ID is per session.
            long idProducto = BaseDatos.valor<long>("insert into producto (codigoInterno, descripcion) values (@codigo, @codigo); select LAST_INSERT_ID();", new { codigo });
            BaseDatos.valor<long>("insert into producto_sucursal (idProducto, idSucursal, existencia) values (@idProducto, @idSucursal, @existencia)",
                new { idProducto, UsuarioLoginCache.sucursalActual.idSucursal, existencia });
            return idProducto;
        }

        private static double existencia(long idProducto)
        {
            // A product with no stock row for the branch reads as 0 (the null scalar becomes a
            // null double? and falls back to 0), so a missing row and zero stock give the same
            // result.
            return BaseDatos.valor<double?>("select existencia from producto_sucursal where idProducto=@idProducto and idSucursal=@idSucursal",
                new { idProducto, UsuarioLoginCache.sucursalActual.idSucursal }) ?? 0;
        }

        private static long movimientos(OrigenAjuste origen, long idOrigen)
        {
            // Counts the stock adjustments tied to one document. The tests use it to prove that
            // stock was moved exactly once per product, or not at all.
            return BaseDatos.valor<long>("select count(*) from ajustes_almacen where origen=@origen and idOrigen=@idOrigen", new { origen, idOrigen });
        }

        /// <summary>
        /// Builds an unsaved EMITIDA order that asks for 10 of each given product id. Each product
        /// is a reference holding only its idProducto. consecutivo is read as max+1 when the order
        /// is built, and buscarProduccion later finds the order by that number.
        /// </summary>
        private static Produccion nueva(params long[] productos)
        {
            return new Produccion
            {
                solicita = "MOSTRADOR",
                entrega = "PLANTA",
                consecutivo = BaseDatos.valor<int>("select ifnull(max(consecutivo),0)+1 from produccion"),
                estatus = EstatusOrden.EMITIDA,
                comentarios = "Pedido de la semana",
                fechaCreacion = DateTime.Now,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                productos = productos.Select(idProducto => new ProductoProduccion { producto = new Producto { idProducto = idProducto }, cantidadSolicitada = 10 }).ToList()
            };
        }

        /// <summary>
        /// Adquisición vigente de un empleado nuevo, como la captura la pantalla.
        /// </summary>
        private static AdquisicionEmpleado nuevaAdquisicion(params ProductoAdquisicion[] productos)
        {
            // insert ignore leaves the UNI concept in place after the first run.
            // listadoAdquisicion is expected to report its description UNIFORMES as the concepto.
            BaseDatos.valor<long>("insert ignore into catalogo_adquisicion (codigo, descripcion) values ('UNI', 'UNIFORMES')");
            return new AdquisicionEmpleado
            {
                idEmpleado = BaseDatos.valor<long>("insert into empleado () values (); select LAST_INSERT_ID();"),
                codigoConcepto = "UNI",
                comentarios = "Equipo de seguridad",
                monto = 350,
                fecha = DateTime.Now,
                estatus = EstatusAdquisicion.VIGENTE,
                tipo = TipoMovimientoFinanciero.Cargo,
                periodos = (PeriodoSemanas)2,
                consecutivo = 1,
                idSucursalAdquisicion = UsuarioLoginCache.sucursalActual.idSucursal,
                fechaCreacion = DateTime.Now,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                productosAdquisicion = productos
            };
        }

        [Fact]
        public void adquisicionGuardadaSeListaPorEstatusYDescuentaLaExistenciaUnaVez()
        {
            long guantes = producto("GUANTES", 10), botas = producto("BOTAS", 3);
            // Stock goes from 10 to 8 for guantes (2 taken) and from 3 to 2 for botas (1 taken).
            // Each line's importe is cantidad × precio.
            AdquisicionEmpleado adquisicion = nuevaAdquisicion(new ProductoAdquisicion { idProducto = guantes, cantidad = 2, precio = 50, importe = 100 },
                new ProductoAdquisicion { idProducto = botas, cantidad = 1, precio = 250, importe = 250 });
            long idEmpleado = adquisicion.idEmpleado;
            AdquisicionEmpleadoModelo modelo = new AdquisicionEmpleadoModelo();

            // The first save inserts the acquisition and fills idAdquisicionEmpleado, which the
            // later lookups and the movement count use.
            Assert.Equal(1, modelo.guardar(adquisicion));
            Assert.Equal("UNIFORMES", modelo.listadoAdquisicion(idEmpleado, EstatusAdquisicion.VIGENTE).Single().concepto);

            // Saving again as PAGADO must not discount stock a second time. Stock stays at 8 and
            // 2, and there are still only 2 adjustments, one per product.
            adquisicion.estatus = EstatusAdquisicion.PAGADO;
            adquisicion.comentariosEstatus = "Descontado en nómina";
            Assert.Equal(1, modelo.guardar(adquisicion));

            Assert.Empty(modelo.listadoAdquisicion(idEmpleado, EstatusAdquisicion.VIGENTE));
            Assert.Single(modelo.listadoAdquisicion(idEmpleado, EstatusAdquisicion.TODOS));
            AdquisicionEmpleado leida = modelo.buscarAdquisicionPorId(adquisicion.idAdquisicionEmpleado);
            Assert.Equal(EstatusAdquisicion.PAGADO, leida.estatus);
            // Ids are sorted before comparing, so the order in which products are read back does
            // not matter.
            Assert.Equal(new[] { guantes, botas }, leida.productosAdquisicion.Select(p => p.idProducto).OrderBy(id => id));
            Assert.Equal(8, existencia(guantes));
            Assert.Equal(2, existencia(botas));
            Assert.Equal(2, movimientos(OrigenAjuste.ADQUISICION_EMPLEADO, adquisicion.idAdquisicionEmpleado));
        }

        [Fact]
        public void adquisicionCanceladaRegresaSusProductosUnaVez()
        {
            long gorra = producto("GORRA", 5);
            AdquisicionEmpleado adquisicion = nuevaAdquisicion(new ProductoAdquisicion { idProducto = gorra, cantidad = 2, precio = 80, importe = 160 });
            AdquisicionEmpleadoModelo modelo = new AdquisicionEmpleadoModelo();
            modelo.guardar(adquisicion);
            // The first save takes the 2 caps: 5 − 2 = 3.
            Assert.Equal(3, existencia(gorra));

            AdquisicionEmpleado cancelada = modelo.buscarAdquisicionPorId(adquisicion.idAdquisicionEmpleado);
            cancelada.estatus = EstatusAdquisicion.CANCELADO;
            cancelada.comentariosEstatus = "Devuelta al almacén";
            // Cancelling gives the 2 units back (3 + 2 = 5). Saving the cancelled acquisition
            // again returns 1 but must leave stock at 5, so the return happens only once.
            Assert.Equal(1, modelo.guardar(cancelada));
            Assert.Equal(5, existencia(gorra));
            Assert.Equal(1, modelo.guardar(cancelada));
            Assert.Equal(5, existencia(gorra));
        }

        [Fact]
        public void produccionSurtidaGuardaLoProducidoYAumentaLaExistencia()
        {
            long hielo = producto("HIELO5", 4), agua = producto("AGUA20", 0);
            ProduccionModelo modelo = new ProduccionModelo();
            Produccion produccion = nueva(hielo, agua);
            Assert.Equal(1, modelo.guardar(produccion));

            // The order is read back by consecutivo. The produced quantities are set on the
            // products of that copy.
            Produccion leida = modelo.buscarProduccion(produccion.consecutivo);
            Assert.Equal(EstatusOrden.EMITIDA, leida.estatus);
            leida.productos.Single(p => p.producto.idProducto == hielo).cantidadProducida = 9;
            leida.productos.Single(p => p.producto.idProducto == agua).cantidadProducida = 6;
            leida.estatus = EstatusOrden.SURTIDA;
            leida.revisa = "SUPERVISOR";
            // Surtir adds what was produced to stock: hielo 4 + 9 = 13, agua 0 + 6 = 6. The
            // returned order keeps the status, revisa and quantities that were sent.
            Produccion surtida = modelo.surtirCancelarProduccion(leida);

            Assert.Equal(EstatusOrden.SURTIDA, surtida.estatus);
            Assert.Equal("SUPERVISOR", surtida.revisa);
            Assert.Equal(9, surtida.productos.Single(p => p.producto.idProducto == hielo).cantidadProducida);
            Assert.Equal(13, existencia(hielo));
            Assert.Equal(6, existencia(agua));
        }

        [Fact]
        public void reporteDeProduccionPorRangoDeFechas()
        {
            ProduccionModelo modelo = new ProduccionModelo();
            Produccion produccion = nueva(producto("BOLSA1", 0), producto("BOLSA2", 0));
            modelo.guardar(produccion);

            // A today-to-today range includes the order just saved, with one row per product, so 2
            // rows. The previous week's range must not contain it.
            List<ProduccionReporte> filas = modelo.reporte(DateTime.Today, DateTime.Today).Where(f => f.idProduccion == produccion.idProduccion).ToList();
            Assert.Equal(2, filas.Count);
            Assert.All(filas, f => Assert.Equal(EstatusOrden.EMITIDA, f.estatus));
            Assert.DoesNotContain(modelo.reporte(DateTime.Today.AddDays(-7), DateTime.Today.AddDays(-1)), f => f.idProduccion == produccion.idProduccion);

            // reporteExportar returns a DataTable, filtered here with a DataTable.Select
            // expression on idProduccion. Its estado column holds the status as text.
            DataRow[] exportadas = modelo.reporteExportar(DateTime.Today, DateTime.Today).Select("idProduccion = " + produccion.idProduccion);
            Assert.Equal(2, exportadas.Length);
            Assert.Equal("EMITIDA", exportadas[0]["estado"]);
        }

        [Fact]
        public void cancelarCambiaElEstatusSinMoverLaExistencia()
        {
            long hielo = producto("HIELO10", 5);
            ProduccionModelo modelo = new ProduccionModelo();
            Produccion produccion = nueva(hielo);
            modelo.guardar(produccion);

            produccion.estatus = EstatusOrden.CANCELADA;
            // Cancelling returns the order as CANCELADA, leaves stock at 5 and writes no
            // adjustments.
            Assert.Equal(EstatusOrden.CANCELADA, modelo.surtirCancelarProduccion(produccion).estatus);
            Assert.Equal(5, existencia(hielo));
            Assert.Equal(0, movimientos(OrigenAjuste.PRODUCCION, produccion.idProduccion));
        }

        [Fact]
        public void surtidoConUnProductoQueNoEstaEnElCatalogoDejaLaProduccionComoEstaba()
        {
            long hielo = producto("HIELO15", 5);
            ProduccionModelo modelo = new ProduccionModelo();
            // One product exists and one does not, so surtir cannot finish.
            Produccion produccion = nueva(hielo, PRODUCTO_INEXISTENTE);
            modelo.guardar(produccion);

            produccion.productos.ForEach(p => p.cantidadProducida = 3);
            produccion.estatus = EstatusOrden.SURTIDA;
            // After the failed surtir, the saved order is still EMITIDA. The existing product's
            // stock stays at 5 and no adjustments are written, so no part of the surtido is kept.
            modelo.surtirCancelarProduccion(produccion);

            Assert.Equal(EstatusOrden.EMITIDA, modelo.buscarProduccion(produccion.consecutivo).estatus);
            Assert.Equal(5, existencia(hielo));
            Assert.Equal(0, movimientos(OrigenAjuste.PRODUCCION, produccion.idProduccion));
        }

        [Fact]
        public void guardarUnaProduccionYaGuardadaNoInsertaOtra()
        {
            ProduccionModelo modelo = new ProduccionModelo();
            Produccion produccion = nueva(producto("HIELO20", 0));
            Assert.Equal(1, modelo.guardar(produccion));

            // Saving an order that is already saved returns 0, and the table still has a single
            // row with that consecutivo.
            Assert.Equal(0, modelo.guardar(produccion));
            Assert.Equal(1, BaseDatos.valor<long>("select count(*) from produccion where consecutivo=@consecutivo", new { produccion.consecutivo }));
        }
    }
}
