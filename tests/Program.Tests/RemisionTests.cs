/*
 * Integration tests for RemisionModelo that run against the database. The Ventas helpers insert a
 * client and products with stock at branch 100010, then build an unsaved remision; each test saves
 * it through the model and checks stock, client credit and stored fields by reading them back. The
 * test constructor calls Sesion.iniciar first, because Ventas.remision and the model take the user
 * and branch from UsuarioLoginCache. Each test creates its own client and products so its
 * assertions only look at those rows. Because rows stay in the database and the cache is static,
 * the assembly runs tests one at a time.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using Domain.Models;
using System;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Lo que las pruebas de remisiones y rentas dan de alta como lo dejarían los catálogos: clientes, productos con existencia.
    /// </summary>
    public static class Ventas
    {
        /// <summary>
        /// Inserts a person and a client in one batch. The client row takes the person's
        /// LAST_INSERT_ID, and the final select returns the client's id.
        /// </summary>
        public static long cliente(string nombre)
        {
            // Insert ignore skips branches that an earlier call already added, so repeated calls
            // don't fail on the key. Branch 100010 ('MA') is the one Sesion caches and where stock
            // lives. Branch 100020 ('NORTE') is the paying branch in the first test. The value
            // returned here is not used.
            BaseDatos.valor<long>("insert ignore into sucursal (idSucursal, descripcion, abreviatura) values (100010, 'MIGUEL ALEMAN', 'MA'), (100020, 'NORTE', 'NO')");
            return BaseDatos.valor<long>("insert into persona (nombre, apellidoPaterno, tipoPersona) values (@nombre, 'PEREZ', 'F'); " +
                "insert into cliente (idPersona, estatus) values (LAST_INSERT_ID(), 1); select LAST_INSERT_ID();", new { nombre });
        }

        public static long producto(string codigo, double existencia)
        {
            return BaseDatos.valor<long>("insert into producto (codigoInterno, descripcion) values (@codigo, @codigo); set @id = LAST_INSERT_ID(); " +
                "insert into producto_sucursal (idProducto, idSucursal, existencia) values (@id, 100010, @existencia); select @id;", new { codigo, existencia });
        }

        /// <summary>
        /// Reads the product's stock at branch 100010, the only branch producto stocks. This lets
        /// the tests see the effect of saving, cancelling or re-enabling a remision.
        /// </summary>
        public static double existencia(long idProducto)
        {
            return BaseDatos.valor<double>("select existencia from producto_sucursal where idProducto=@idProducto and idSucursal=100010", new { idProducto });
        }

        /// <summary>
        /// Builds an unsaved remision with one line per (product, quantity, price) tuple, every
        /// line at branch 100010. In these tests type 2 charges the client's credit and type 1 does
        /// not, as the second test shows.
        /// </summary>
        public static Remision remision(int idTipo, long idCliente, params (long idProducto, double cantidad, double precio)[] productos)
        {
            // The header total is the sum of the line amounts. For (10 at 5) and (2 at 200) it is
            // 50 + 400 = 450, the debt the first test expects.
            double total = productos.Sum(p => p.cantidad * p.precio);
            // User and branch come from UsuarioLoginCache, so Sesion.iniciar must have run.
            // Domicilio 1 is a fixed id, and delivery is set to tomorrow.
            return new Remision
            {
                tipo = new CatalogoTipoRemision { idTipo = idTipo },
                cliente = new Cliente { idCliente = idCliente },
                domicilio = new Domicilio { idDomicilio = 1 },
                sucursal = UsuarioLoginCache.sucursalActual,
                fechaEntrega = DateTime.Today.AddDays(1),
                entrega = DateTime.Today.AddDays(1),
                fechaCreacion = DateTime.Now,
                recibe = "OBRA",
                atiende = "CAJERO UNO",
                usuarioCreacion = UsuarioLoginCache.username,
                accion = AccionesRemision.GUARDAR,
                canal = CanalVenta.MOSTRADOR,
                monto = total,
                total = total,
                productosRemision = productos.Select(p => new ProductoRemision
                {
                    idProducto = p.idProducto, cantidad = p.cantidad, precio = p.precio, importe = p.cantidad * p.precio,
                    subtotal = p.cantidad * p.precio, total = p.cantidad * p.precio, idSucursal = 100010
                }).ToList()
            };
        }

        /// <summary>
        /// Returns the client's current credit balance, which is negative while a credit remision
        /// is owed. buscarSaldoCliente gives null for a client with no credit record (asserted in
        /// the second test), so this fails unless a credit remision was saved for the client.
        /// </summary>
        public static double saldo(long idCliente)
        {
            return new CreditoModelo().buscarSaldoCliente(idCliente).creditoActual;
        }
    }

    public class RemisionTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own model.
        /// </summary>
        private readonly RemisionModelo modelo = new RemisionModelo();

        public RemisionTests()
        {
            Sesion.iniciar();
        }

        /// <summary>
        /// Builds the status change that cancelar takes next to the remision: the same id,
        /// consecutivo and type, with status CANCELADO.
        /// </summary>
        private static RemisionDTO cancelacion(Remision remision)
        {
            return new RemisionDTO { idRemision = remision.idRemision, consecutivo = remision.consecutivo, estatus = EstatusVentas.CANCELADO, tipoRemision = remision.tipo };
        }

        [Fact]
        public void remisionDeDosProductosGuardadaBuscadaImpresaPagadaYCancelada()
        {
            long idCliente = Ventas.cliente("ROSA");
            long tabique = Ventas.producto("TAB", 50), cemento = Ventas.producto("CEM", 20);
            // Credit remision with 10 units at 5 and 2 at 200, for a total of 450.
            Remision remision = Ventas.remision(2, idCliente, (tabique, 10, 5), (cemento, 2, 200));

            RemisionDTO guardada = modelo.guardar(remision);
            Assert.True(guardada.consecutivo > 0);
            // Saving takes the stock out at once (50 − 10 = 40, 20 − 2 = 18) and charges 450 to
            // the client.
            Assert.Equal(new[] { 40.0, 18.0 }, new[] { Ventas.existencia(tabique), Ventas.existencia(cemento) });
            Assert.Equal(-450, Ventas.saldo(idCliente));

            Remision leida = modelo.buscar(new RemisionDTO { idRemision = guardada.idRemision });
            Assert.Equal("ROSA", leida.cliente.persona.nombre);
            Assert.Equal("MA", leida.sucursal.abreviatura);
            Assert.Equal(new[] { "TAB", "CEM" }, leida.productosRemision.Select(p => p.codigoInterno));
            Assert.StartsWith("R10-", leida.codigoFactura.codigoFacturacion);
            // guardar fills codigoFactura on the remision it was given, and reading it back must
            // return the same code.
            Assert.Equal(remision.codigoFactura.idCodigoFactura, leida.codigoFactura.idCodigoFactura);

            Assert.False(modelo.remisionImpresa(guardada.idRemision));
            modelo.actualizarNumeroImpresion(guardada.idRemision, "EPSON", EstatusVentas.GUARDADO);
            Assert.True(modelo.remisionImpresa(guardada.idRemision));

            // Paid at branch 100020 but queried from 100010, the payment info still names the
            // branch where the payment was made.
            Assert.True(modelo.pagar(guardada.idRemision, "CAJERO1", 100020, EstatusVentas.PAGADO, Elemento.REMISION, TipoElemento.REMISION));
            InformacionPagoDTO pago = modelo.obtenerInformacionPago(guardada.idRemision, 100010);
            Assert.True(pago.pagado);
            Assert.Equal("NORTE", pago.sucursalPago);

            leida.motivoCancelacion = "PEDIDO DUPLICADO";
            // cancelar returns the remision id when it cancels. Afterwards stock is back to 50 and
            // 20 and the credit back to 0.
            Assert.Equal(guardada.idRemision, modelo.cancelar(leida, cancelacion(leida)));
            Assert.Equal(EstatusVentas.CANCELADO, modelo.obtenerEstatusRemision(guardada.idRemision, 100010));
            Assert.Equal(new[] { 50.0, 20.0 }, new[] { Ventas.existencia(tabique), Ventas.existencia(cemento) });
            Assert.Equal(0, Ventas.saldo(idCliente));
        }

        [Fact]
        public void contadoNoTocaElCreditoYCreditoPagadoYCanceladoSeAbonaDosVeces()
        {
            long idCliente = Ventas.cliente("LUIS");
            long varilla = Ventas.producto("VAR", 30);
            // An open incident (estatus 0) tied to the product line. Saving the cash remision must
            // mark it PROCESADA and leave exactly one movimiento_sucursal row with codigoModelo 40
            // for it.
            long idIncidencia = BaseDatos.valor<long>("insert into incidencia_cliente (idCliente, estatus) values (@idCliente, 0); select LAST_INSERT_ID();", new { idCliente });
            Remision contado = Ventas.remision(1, idCliente, (varilla, 1, 100));
            contado.productosRemision.Single().idIncidenciaCliente = idIncidencia;
            modelo.guardar(contado);
            // Type 1 creates no credit record, so buscarSaldoCliente returns null.
            Assert.Null(new CreditoModelo().buscarSaldoCliente(idCliente));
            Assert.Equal((int)EstatusIncidenciaCliente.PROCESADA, BaseDatos.valor<int>("select estatus from incidencia_cliente where idIncidenciaCliente=@idIncidencia", new { idIncidencia }));
            Assert.Equal(1, BaseDatos.valor<int>("select count(0) from movimiento_sucursal where idEntidad=@idIncidencia and codigoModelo=40", new { idIncidencia }));

            // Credit remision of 3 × 100 = 300, paid in full. The balance returns to 0, the charge
            // is marked processed, and an abono with the payment comment is added.
            RemisionDTO credito = modelo.guardar(Ventas.remision(2, idCliente, (varilla, 3, 100)));
            Assert.True(modelo.pagar(credito.idRemision, "CAJERO1", 100010, EstatusVentas.PAGADO, Elemento.REMISION, TipoElemento.TRASPASO));
            Credito saldo = new CreditoModelo().buscarSaldoCliente(idCliente);
            Assert.Equal(0, saldo.creditoActual);
            Assert.True(saldo.movimientos.Single(m => m.tipo == TipoMovimientoFinanciero.Cargo).procesado);
            Assert.StartsWith("Pago de Remisión", saldo.movimientos.Single(m => m.tipo == TipoMovimientoFinanciero.Abono).comentarios);

            // Inserts the pago row for the remision directly (elemento 1, amount 300, estatus 0).
            // The later cancel must set it to CANCELADO.
            BaseDatos.valor<long>("insert into pago (elemento, idElemento, monto, estatus) values (1, @idRemision, 300, 0)", new { credito.idRemision });
            Remision pagada = modelo.buscar(new RemisionDTO { idRemision = credito.idRemision });
            modelo.cancelar(pagada, cancelacion(pagada));
            saldo = new CreditoModelo().buscarSaldoCliente(idCliente);
            // Cancelling the already paid credit remision credits the 300 again, leaving the
            // client 300 in favour rather than 0.
            Assert.Equal(300, saldo.creditoActual);
            Assert.True(saldo.movimientos.First().procesado);
            Assert.Equal((int)EstatusPago.CANCELADO, BaseDatos.valor<int>("select estatus from pago where idElemento=@idRemision and elemento=1", new { credito.idRemision }));
            // Stock trace: 30 − 1 (cash sale) − 3 (credit sale) + 3 returned on cancel = 29. The
            // cash sale stays taken out.
            Assert.Equal(29, Ventas.existencia(varilla));
        }

        [Fact]
        public void cambioDeDatosQueSubeElTotalMueveLaDiferenciaYLaCarga()
        {
            long idCliente = Ventas.cliente("ANA");
            long tabique = Ventas.producto("TAB2", 100);
            RemisionDTO guardada = modelo.guardar(Ventas.remision(2, idCliente, (tabique, 10, 5)));

            Remision leida = modelo.buscar(new RemisionDTO { idRemision = guardada.idRemision });
            ProductoRemision producto = leida.productosRemision.Single();
            // Quantity goes from 10 to 30 and every total to 30 × 5 = 150 before cambiarDatos. The
            // last argument, 50, equals the total saved before the change.
            producto.cantidad = 30;
            producto.importe = producto.total = 150;
            leida.total = 150;
            Assert.Equal(1, modelo.cambiarDatos(leida, "TAB2 de 10 a 30", false, false, false, 50));

            // Only the difference leaves stock: 100 − 10 − 20 = 70. The debt grows from 50 to 150,
            // and the description passed in lands in the audit table.
            Assert.Equal(70, Ventas.existencia(tabique));
            Assert.Equal(-150, Ventas.saldo(idCliente));
            Remision cambiada = modelo.buscar(new RemisionDTO { idRemision = guardada.idRemision });
            Assert.Equal(150, cambiada.total);
            Assert.Equal(30, cambiada.productosRemision.Single().cantidad);
            Assert.Equal(1, BaseDatos.valor<int>("select count(0) from auditoria where evento like '%TAB2 de 10 a 30%'"));
        }

        [Fact]
        public void cotizacionGeneradaComoRemisionYCanceladaSeRehabilita()
        {
            long idCliente = Ventas.cliente("MARIO");
            long block = Ventas.producto("BLK", 40);
            Remision cotizacion = Ventas.remision(1, idCliente, (block, 5, 10));
            cotizacion.accion = AccionesRemision.GUARDAR_COTIZACION;
            cotizacion.estatus = EstatusVentas.COTIZACION;
            RemisionDTO guardada = modelo.guardar(cotizacion);
            // A quotation gets consecutivo 0 and takes no stock, so stock stays at 40.
            Assert.Equal(0, guardada.consecutivo);
            Assert.Equal(40, Ventas.existencia(block));

            Remision leida = modelo.buscar(new RemisionDTO { numeroCotizacion = guardada.numeroCotizacion });
            Assert.Equal(guardada.idRemision, leida.idRemision);
            leida.comentarios = "CONFIRMADA POR TELEFONO";
            // generarRemision turns the quotation into a remision with a consecutivo and a billing
            // code. Its 5 units leave stock (40 → 35).
            int consecutivo = modelo.generarRemision(leida);
            Assert.True(consecutivo > 0);
            Assert.Equal(35, Ventas.existencia(block));
            Assert.True(leida.codigoFactura.idCodigoFactura > 0);
            Assert.Equal(EstatusVentas.GUARDADO, modelo.obtenerEstatusRemision(leida.idRemision, 100010));

            // Cancelling returns the 5 units. rehabilitar returns the remision id, takes the units
            // out again and sets status back to GUARDADO.
            modelo.cancelar(leida, cancelacion(leida));
            Assert.Equal(40, Ventas.existencia(block));
            Assert.Equal(leida.idRemision, modelo.rehabilitar(leida));
            Assert.Equal(35, Ventas.existencia(block));
            Assert.Equal(EstatusVentas.GUARDADO, modelo.obtenerEstatusRemision(leida.idRemision, 100010));
        }

        [Fact]
        public void comentariosSeGuardanListanYEliminanYLaClavePersonalDaQuienAtiende()
        {
            long idRemision = modelo.guardar(Ventas.remision(1, Ventas.cliente("EVA"), (Ventas.producto("ARE", 9), 1, 80))).idRemision;
            int idComentario = modelo.guardarComentarios(new ComentarioRemision { idRemision = idRemision, comentarios = "LLAMAR ANTES", usuarioCreacion = "CAJERO1", elemento = Elemento.REMISION });
            // Same remision but elemento TICKET, so listing by REMISION must return only the first
            // comment.
            modelo.guardarComentarios(new ComentarioRemision { idRemision = idRemision, comentarios = "DEL TICKET", usuarioCreacion = "CAJERO1", elemento = Elemento.TICKET });

            Assert.Equal("LLAMAR ANTES", modelo.listaComentarios(idRemision, Elemento.REMISION).Single().comentarios);
            Assert.Equal(1, modelo.eliminarComentarios(idComentario));
            Assert.Empty(modelo.listaComentarios(idRemision, Elemento.REMISION));

            // An employee with clave K77. Looking up that key returns the value of its atiende
            // column.
            BaseDatos.valor<long>("insert into empleado (idPersona, idSucursal, estatus, clavePersonal, atiende) values (1, 100010, 1, 'K77', 'JUAN VENTAS')");
            Assert.Equal("JUAN VENTAS", modelo.obtenerBuscarClavePersonal("K77"));
        }

        [Fact]
        public void cancelarDosVecesNoRegresaDosVecesLaExistenciaNiElCredito()
        {
            long idCliente = Ventas.cliente("OLGA");
            long grava = Ventas.producto("GRA", 10);
            RemisionDTO guardada = modelo.guardar(Ventas.remision(2, idCliente, (grava, 4, 25)));
            Remision leida = modelo.buscar(new RemisionDTO { idRemision = guardada.idRemision });

            Assert.Equal(guardada.idRemision, modelo.cancelar(leida, cancelacion(leida)));
            // A second cancel on an already cancelled remision returns 0. It must not give back
            // the 4 units or the 100 of credit again, so stock stays at 10 and the balance at 0.
            Assert.Equal(0, modelo.cancelar(leida, cancelacion(leida)));
            Assert.Equal(10, Ventas.existencia(grava));
            Assert.Equal(0, Ventas.saldo(idCliente));
        }

        [Fact]
        public void canceladaRehabilitadaYCanceladaOtraVezRegresaLaExistencia()
        {
            long arena = Ventas.producto("ARE", 88);
            RemisionDTO guardada = modelo.guardar(Ventas.remision(1, Ventas.cliente("RAUL"), (arena, 12, 30)));
            Remision leida = modelo.buscar(new RemisionDTO { idRemision = guardada.idRemision });
            modelo.cancelar(leida, cancelacion(leida));
            modelo.rehabilitar(leida);
            // After cancel and rehabilitar the 12 units are out again (88 − 12 = 76). The second
            // cancel must therefore return them once more, reaching 88.
            Assert.Equal(76, Ventas.existencia(arena));

            Assert.Equal(guardada.idRemision, modelo.cancelar(leida, cancelacion(leida)));
            Assert.Equal(88, Ventas.existencia(arena));
        }
    }
}
