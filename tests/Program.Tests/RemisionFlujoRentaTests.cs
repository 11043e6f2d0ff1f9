/*
 * Runs RemisionModelo and RentaModelo against the database reached through BaseDatos, covering the
 * trips of a remission, driver assignment, rentals and quotations. Ventas helpers create clients,
 * products with stock and remissions, and guardada saves them through the shared modelo. Each test
 * uses its own client names and product codes. Some tests write rows directly with SQL to set up
 * states that the models then read back. Most tests call registrarFlujo after saving and before
 * any trip method, and the later checks rely on that flow existing.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Controles;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class RemisionFlujoRentaTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own RemisionModelo and
        /// constructor run.
        /// </summary>
        private readonly RemisionModelo modelo = new RemisionModelo();

        public RemisionFlujoRentaTests()
        {
            Sesion.iniciar();
        }

        /// <summary>
        /// cantidad is the quantity ordered and cantidadEnviar the part loaded on one trip; the
        /// branch is fixed at 100010.
        /// </summary>
        private static ProductoEnvio envio(long idProducto, double cantidad, double cantidadEnviar)
        {
            return new ProductoEnvio { idProducto = idProducto, cantidad = cantidad, cantidadEnviar = cantidadEnviar, idSucursal = 100010 };
        }

        /// <summary>
        /// Builds a remission for a new client from (product, quantity, price) tuples and saves it,
        /// so idRemision and consecutivo are set on return.
        /// </summary>
        private Remision guardada(string cliente, params (long idProducto, double cantidad, double precio)[] productos)
        {
            Remision remision = Ventas.remision(1, Ventas.cliente(cliente), productos);
            modelo.guardar(remision);
            return remision;
        }

        /// <summary>
        /// Three units at 100 make importe and total 300, matching the rental's monto and total.
        /// </summary>
        private static Renta renta(long idCliente, long idProducto)
        {
            return new Renta
            {
                dias = 7, secciones = 3, tipo = new CatalogoTipoRemision { idTipo = 1 }, cliente = new Cliente { idCliente = idCliente },
                domicilio = new Domicilio { idDomicilio = 1 }, sucursal = UsuarioLoginCache.sucursalActual, fechaInicio = DateTime.Today,
                fechaFin = DateTime.Today.AddDays(7), recibe = "OBRA", monto = 300, total = 300, atiende = "CAJERO UNO",
                usuarioCreacion = UsuarioLoginCache.username, fechaCreacion = DateTime.Now,
                productosRenta = new List<ProductoRenta> { new ProductoRenta { idProducto = idProducto, cantidad = 3, precio = 100, importe = 300, total = 300 } }
            };
        }

        [Fact]
        public void remisionEnDosViajesSeLeeConSusProductosYLoNoEntregadoRegresaAlAlmacen()
        {
            // Stock starts at 50 tabique and 20 cemento. The final check expects only the 6
            // tabique of the delivered trip to be gone: 50 − 6 = 44, and cemento back at 20.
            long tabique = Ventas.producto("TABV", 50), cemento = Ventas.producto("CEMV", 20);
            Remision remision = guardada("PEDRO", (tabique, 10, 5), (cemento, 4, 200));
            long id = remision.idRemision;
            Assert.Equal(FlujoPedido.GUARDADO, modelo.registrarFlujo(remision, true).estatus);

            // Trip 1 carries 6 of the 10 tabique, with amounts 300, 100 and 200 read back later as
            // montoOriginal, abonoOriginal and faltanteOriginal. The returned count matches the
            // number of product rows passed.
            Assert.Equal(1, modelo.guardarProductosEnvioRemision(id, 1, new List<ProductoEnvio> { envio(tabique, 10, 6) }, TipoElemento.REMISION, 300, 100, 200));
            // Trip 2 is created as a copy flagged esFaltante, for the goods still owed.
            FlujoRemision segundo = modelo.replicarFlujo(new FlujoRemision { idRemision = id, numeroViaje = 2, esFaltante = true });
            Assert.True(segundo.esFaltante);
            Assert.Equal(2, modelo.guardarProductosEnvioRemision(id, 2, new List<ProductoEnvio> { envio(tabique, 10, 4), envio(cemento, 4, 4) }));
            Assert.Equal(2, modelo.numeroViajesActual(id));
            Assert.Equal(new[] { 6.0 }, modelo.productosEnvioTotales(id, 1).Select(p => p.cantidadEnviar));
            Assert.Equal(new[] { 10.0, 4.0 }, modelo.productosEnvioTotales(id, 2).Select(p => p.cantidadEnviar));

            // Trip 1 is moved through each status in order; the last update leaves it ENTREGADO
            // with the driver and remark.
            foreach (FlujoPedido estatus in new[] { FlujoPedido.CARGANDO, FlujoPedido.EN_RUTA, FlujoPedido.ENTREGADO })
            {
                modelo.updateFlujoPedido(new FlujoRemision { idRemision = id, numeroViaje = 1, estatus = estatus, chofer = new Empleado { idEmpleado = 5 }, observacionEntrega = "SIN NOVEDAD" });
            }
            FlujoRemision primero = modelo.obtenerFlujoRemision(id, 1, false);
            Assert.Equal(FlujoPedido.ENTREGADO, primero.estatus);
            Assert.Equal("SIN NOVEDAD", primero.observacionEntrega);
            Assert.Equal(5, primero.chofer.idEmpleado);
            Assert.Equal(new[] { 300.0, 100.0, 200.0 }, new[] { primero.montoOriginal, primero.abonoOriginal, primero.faltanteOriginal });
            Assert.Equal("TABV", primero.productosViaje.Single().codigoInterno);
            // The single-argument overload returns an overall status, which stays GUARDADO even
            // after trip 1 is delivered.
            Assert.Equal(FlujoPedido.GUARDADO, modelo.obtenerFlujoRemision(id));

            FlujoRemision noEntregado = modelo.obtenerFlujoRemision(id, 2, false);
            noEntregado.estatus = FlujoPedido.NO_ENTREGADO;
            noEntregado.observacionNoEntregado = "OBRA CERRADA";
            // This overload also takes the consecutivo and type, and is the one after which the
            // stock check below is made.
            modelo.updateFlujoPedido(noEntregado, remision.consecutivo, remision.tipo);
            Assert.Equal(new[] { 44.0, 20.0 }, new[] { Ventas.existencia(tabique), Ventas.existencia(cemento) });
            // Flows for branch 100010 are expected in trip order.
            Assert.Equal(new[] { "ENTREGADO", "NO_ENTREGADO" }, modelo.obtenerFlujosRemision(id, 100010).Select(f => f.estatus.ToString()));
            Assert.Equal("OBRA CERRADA", modelo.obtenerFlujoRemision(id, 2, false).observacionNoEntregado);
        }

        [Fact]
        public void asignacionValidadaDosVecesYSusTarjetasHastaEntregarse()
        {
            Remision remision = guardada("IVAN", (Ventas.producto("PIE", 9), 1, 50));
            modelo.registrarFlujo(remision, true);
            // An empty string means no one is assigned yet; after assigning, the username is
            // returned.
            Assert.Equal("", modelo.validarAsignacion(TipoElemento.REMISION, remision.idRemision, 1));
            Assert.Equal(1, modelo.asignarRemision(TipoElemento.REMISION, remision.idRemision, 1, "CHOFER7"));
            Assert.Equal("CHOFER7", modelo.validarAsignacion(TipoElemento.REMISION, remision.idRemision, 1));

            // The transfer and its flow are written by hand, with status 2, which the card is
            // expected to show as "PROCESO".
            long idTraspaso = BaseDatos.valor<long>("insert into traspaso (consecutivo) values (31); set @id = LAST_INSERT_ID(); " +
                "insert into flujo_traspaso (idTraspaso, numeroViaje, estatus, fechaEstatus) values (@id, 1, 2, now()); select @id;");
            modelo.asignarRemision(TipoElemento.TRASPASO, idTraspaso, 1, "CHOFER7");
            List<CardControlSimple> tarjetas = modelo.asignacionesUsuario("CHOFER7");
            // Cards are named abbreviation or "T", padded consecutivo, then trip number. They are
            // sorted before comparing so the order the model returns does not matter.
            Assert.Equal(new[] { string.Format("MA-{0:00000}-1", remision.consecutivo), "T-00031-1" }, tarjetas.Select(t => t.Consecutivo).OrderBy(c => c));
            Assert.Equal("PROCESO", tarjetas.Single(t => t.Consecutivo == "T-00031-1").Estatus);

            // Once the remission's trip is delivered, its card drops out and only the transfer
            // card remains.
            modelo.updateFlujoPedido(new FlujoRemision { idRemision = remision.idRemision, numeroViaje = 1, estatus = FlujoPedido.ENTREGADO });
            Assert.Equal("T-00031-1", modelo.asignacionesUsuario("CHOFER7").Single().Consecutivo);
        }

        [Fact]
        public void rentaGuardadaBuscadaImpresaPagadaYCancelada()
        {
            RentaModelo rentaModelo = new RentaModelo();
            Renta nueva = renta(Ventas.cliente("RENE"), Ventas.producto("AND", 10));
            RentaDTO guardadaDTO = rentaModelo.guardar(nueva);
            Assert.True(guardadaDTO.consecutivo > 0);
            Assert.Equal(FlujoPedido.GUARDADO, rentaModelo.registrarFlujo(nueva).estatus);
            // After this call the rental is expected to read back with numeroImpresion 1 and flow
            // status IMPRESO.
            rentaModelo.actualizarNumeroImpresion(guardadaDTO.idRenta, "EPSON", EstatusVentas.GUARDADO);
            Assert.True(rentaModelo.pagar(guardadaDTO.idRenta, "CAJERO1", 100010, EstatusVentas.PAGADO, Elemento.RENTA, TipoElemento.REMISION));

            Renta leida = rentaModelo.buscar(new RentaDTO { idRenta = guardadaDTO.idRenta });
            Assert.Equal("RENE", leida.cliente.persona.nombre);
            Assert.Equal(7, leida.dias);
            Assert.True(leida.pagado);
            Assert.Equal(1, leida.numeroImpresion);
            Assert.Equal(FlujoPedido.IMPRESO, leida.flujo.estatus);
            Assert.Equal("AND", leida.productosRenta.Single().codigoInterno);

            // A payment row is inserted for the rental so that cancelar has a payment whose status
            // it can set to CANCELADO.
            BaseDatos.valor<long>("insert into pago (elemento, idElemento, monto, estatus) values (6, @idRenta, 300, 0)", new { guardadaDTO.idRenta });
            leida.motivoCancelacion = "NO SE OCUPO";
            Assert.Equal(1, rentaModelo.cancelar(leida, guardadaDTO));
            // Searched by consecutivo this time, while the first search used idRenta.
            Renta cancelada = rentaModelo.buscar(new RentaDTO { consecutivo = guardadaDTO.consecutivo });
            Assert.Equal(EstatusVentas.CANCELADO, cancelada.estatus);
            Assert.Equal(FlujoPedido.CANCELADO, cancelada.flujo.estatus);
            Assert.Equal("NO SE OCUPO", cancelada.flujo.motivoCancelacion);
            Assert.Equal((int)EstatusPago.CANCELADO, BaseDatos.valor<int>("select estatus from pago where idElemento=@idRenta and elemento=6", new { guardadaDTO.idRenta }));
        }

        [Fact]
        public void viajeDelClienteSePagaMarcaRegresaYEliminaUnoOTodos()
        {
            Remision remision = guardada("NORA", (Ventas.producto("LAM", 9), 2, 50));
            long id = remision.idRemision;
            // Passing false registers a flow the client collects, recorded under the session user.
            FlujoRemision primero = modelo.registrarFlujo(remision, false);
            Assert.Equal(FlujoPedido.CLIENTE, primero.estatus);
            Assert.Equal("CAJERO1", primero.usuarioClienteLleva);
            modelo.replicarFlujo(new FlujoRemision { idRemision = id, numeroViaje = 2 });

            // Paying and then unpaying trip 2 checks that the flag can be set both ways.
            Assert.Equal(1, modelo.pagarNoPagarViaje(id, 2, TipoElemento.REMISION, true));
            Assert.True(modelo.obtenerFlujoRemision(id, 2, false).pagado);
            modelo.pagarNoPagarViaje(id, 2, TipoElemento.REMISION, false);
            Assert.False(modelo.obtenerFlujoRemision(id, 2, false).pagado);
            Assert.Equal(1, modelo.marcarIncompletoFlujoEnvio(id, 2, TipoElemento.REMISION));
            // viajeCompleto is read as the string "0" once the trip is marked incomplete.
            Assert.Equal("0", modelo.obtenerFlujoRemision(id, 2, false).viajeCompleto);
            Assert.Equal(1, modelo.regresarFlujoRemisiones(id, FlujoPedido.GUARDADO, 1));
            Assert.Equal(FlujoPedido.GUARDADO, modelo.obtenerFlujoRemision(id, 1, false).estatus);

            // Products are put on trip 2 first, so that deleting the trip is also checked to
            // remove them.
            modelo.guardarProductosEnvioRemision(id, 2, new List<ProductoEnvio> { envio(remision.productosRemision.Single().idProducto, 2, 1) });
            Assert.Equal(1, modelo.eliminarFlujoEnvio(id, 2, TipoElemento.REMISION));
            Assert.Equal(1, modelo.numeroViajesActual(id));
            Assert.Empty(modelo.productosEnvioTotales(id, 2));
            Assert.Equal(1, modelo.eliminarTodoFlujoEnvio(id, TipoElemento.REMISION));
            // After all trips are deleted the overall status is expected to be NINGUNO.
            Assert.Equal(FlujoPedido.NINGUNO, modelo.obtenerFlujoRemision(id));
        }

        [Fact]
        public void presupuestosCotizacionesVigentesYConceptosAFacturar()
        {
            long idCliente = Ventas.cliente("SARA");
            long malla = Ventas.producto("MAL", 30);
            // Sets the tax keys by hand; the invoice concept is expected to carry them.
            BaseDatos.valor<long>("update producto set claveProdServ='30102200', claveUnidad='H87' where idProducto=@malla", new { malla });
            // Two quotations of 2 and 3 meshes at 40 each are saved with the quotation action and
            // status.
            Remision[] cotizaciones = new[] { 2, 3 }.Select(cantidad =>
            {
                Remision cotizacion = Ventas.remision(1, idCliente, (malla, cantidad, 40));
                cotizacion.accion = AccionesRemision.GUARDAR_COTIZACION;
                cotizacion.estatus = EstatusVentas.COTIZACION;
                modelo.guardar(cotizacion);
                return cotizacion;
            }).ToArray();
            // Only the second quotation becomes a remission, which sets its consecutivo and takes
            // it off the current list.
            modelo.generarRemision(cotizaciones[1]);

            presupuestoListado(cotizaciones[0], 0);
            presupuestoListado(cotizaciones[1], cotizaciones[1].consecutivo);
            Assert.Equal(new[] { cotizaciones[0].numeroCotizacion }, modelo.buscarCotizacionesVigentes(idCliente).Select(c => c.numeroCotizacion));

            // The concept is expected to carry the product keys, its code as noIdentificacion, and
            // importe 3 × 40 = 120.
            Common.Facturacion40.ComprobanteConcepto40 concepto = modelo.conceptosFacturarRemision(cotizaciones[1].idRemision).Single();
            Assert.Equal(new object[] { "30102200", "MAL", 3.0, "H87", 40.0, 120.0 },
                new object[] { concepto.claveProdServ, concepto.noIdentificacion, concepto.cantidad, concepto.claveUnidad, concepto.valorUnitario, concepto.importe });
        }

        /// <summary>
        /// Finds the quotation in today's listing by number and checks its id, its consecutivo (0
        /// while still only a quotation) and the client name.
        /// </summary>
        private void presupuestoListado(Remision cotizacion, int consecutivo)
        {
            Common.Listados.ListadoPresupuestoRemision presupuesto = modelo.listaPresupuestosRemisiones(new RemisionDTO { fechaInicio = DateTime.Today, fechaFin = DateTime.Today })
                .Single(p => p.numeroCotizacion == cotizacion.numeroCotizacion);
            Assert.Equal(new object[] { cotizacion.idRemision, consecutivo, "SARA PEREZ" }, new object[] { presupuesto.idRemision, presupuesto.consecutivo, presupuesto.cliente });
        }

        [Fact]
        public void rentaYaGuardadaNoSeVuelveAGuardar()
        {
            RentaModelo rentaModelo = new RentaModelo();
            Renta repetida = renta(Ventas.cliente("TERE"), Ventas.producto("AND2", 10));
            // With idRenta already set, guardar is expected to return null and write no rental,
            // neither under that id nor for the client.
            repetida.idRenta = 987654;
            Assert.Null(rentaModelo.guardar(repetida));
            Assert.Equal(0, BaseDatos.valor<long>("select count(0) from renta where idRenta=987654 or idCliente=@idCliente", new { repetida.cliente.idCliente }));
        }
    }
}
