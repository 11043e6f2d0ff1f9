/*
 * Integration tests for the workshop side against the database: trucks, spare parts, failure
 * catalogs, workshop orders with their stages, logistics reports and stock adjustments. Private
 * helpers insert trucks and save parts and failures through the models, and build unsaved orders
 * and flow steps. The models write ids and consecutivos back into the objects they receive, and
 * the tests reuse those objects. Stock is read through RefaccionModelo.refaccionPorId, while
 * adjustment rows are read straight from ajustes_taller with Dapper to check origin, quantities
 * and order. Sesion.iniciar runs in the constructor because orders and adjustments take the user
 * and branch from UsuarioLoginCache.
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
using System.Data;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class TallerTests
    {
        public TallerTests()
        {
            Sesion.iniciar();
        }

        /// <summary>
        /// Inserts a truck with the given internal code and returns its id. Orders and logistics
        /// reports later show that code back as codigoInternoCamion.
        /// </summary>
        private static long nuevoCamion(string codigoInterno)
        {
            return BaseDatos.insertar("insert into camion (codigoInterno, descripcion) values (@codigoInterno, 'Torton')", new { codigoInterno });
        }

        /// <summary>
        /// Saves a new spare part through RefaccionModelo, with a new 'Motor' category inserted on
        /// every call, a fixed provider 7 and purchase unit 1. It returns the object it saved, and
        /// the tests read its idRefaccion afterwards, so guardar must set the id on that object.
        /// </summary>
        private static Refaccion nuevaRefaccion(string codigo, double existencia, EstatusEntidad estatus = EstatusEntidad.Activo)
        {
            int idCategoria = (int)BaseDatos.insertar("insert into categoria_refaccion (descripcion, estatus) values ('Motor', 1)", null);
            Refaccion refaccion = new Refaccion
            {
                codigo = codigo,
                descripcion = "Filtro " + codigo,
                precio = 150.5,
                usos = "Camiones",
                existencia = existencia,
                zona = "A1",
                estatus = estatus,
                unidadCompra = new UnidadCompra { idUnidadCompra = 1 },
                proveedor = new Proveedor { idProveedor = 7 },
                categoria = new CategoriaRefaccion { idCategoriaRefaccion = idCategoria },
                numeroParte = "NP-" + codigo,
                fechaCreacion = DateTime.Now,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username
            };
            new RefaccionModelo().guardar(refaccion);
            return refaccion;
        }

        /// <summary>
        /// Reads stock through the model rather than the table, so the checks see what the
        /// application sees.
        /// </summary>
        private static double existencia(long idRefaccion)
        {
            return new RefaccionModelo().refaccionPorId(idRefaccion).existencia;
        }

        /// <summary>
        /// Builds an unsaved order in REPORTADO status at RUTA, with one failure per code given
        /// (none when no codes are passed) and the reported stage of the flow filled in. Its
        /// observaciones 'No enciende' is what the quick-review check expects to survive a later
        /// save.
        /// </summary>
        private static OrdenTaller nuevaOrden(long idCamion, params string[] codigosFalla)
        {
            return new OrdenTaller
            {
                camion = new Camion { idCamion = idCamion },
                fechaOrden = DateTime.Now,
                observaciones = "No enciende",
                estatus = EstatusOrdenTaller.REPORTADO,
                sucursal = UsuarioLoginCache.sucursalActual,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaCreacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now,
                lugarRevision = LugarRevision.RUTA,
                diagnosticoRapido = "",
                fallas = codigosFalla.Select(c => new FallaGeneralTaller { codigoFalla = c, comentarios = "Reportado por el chofer" }).ToList(),
                flujo = new FlujoOrdenTaller { comentarioReportado = "Falla en ruta", usuarioReportado = UsuarioLoginCache.username, fechaReportado = DateTime.Now, maquinaReportado = "CAJA1" }
            };
        }

        /// <summary>
        /// Saves a catalog failure. An empty fallaPadre makes it top level; otherwise it hangs
        /// under that code, which is how fallasTaller() and fallasTaller(code) split the catalog.
        /// </summary>
        private static FallaGeneralTaller nuevaFalla(string codigoFalla, string fallaPadre)
        {
            FallaGeneralTaller falla = new FallaGeneralTaller
            {
                codigoFalla = codigoFalla,
                descripcion = "Falla " + codigoFalla,
                fallaPadre = fallaPadre,
                estatus = EstatusEntidad.Activo,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaCreacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now
            };
            new OrdenTallerModelo().guardarFallaTaller(falla);
            return falla;
        }

        /// <summary>
        /// Builds a flow step with every stage's comment, user, date and machine filled. Only
        /// estatus changes between calls, so one helper serves any target status.
        /// </summary>
        private static FlujoOrdenTaller paso(long idOrdenTaller, EstatusOrdenTaller estatus)
        {
            return new FlujoOrdenTaller
            {
                idOrdenTaller = idOrdenTaller,
                estatus = estatus,
                comentarioRevision = "Revisada", usuarioRevision = "MECANICO1", fechaRevision = DateTime.Now, maquinaRevision = "TALLER1",
                comentarioEnTaller = "En taller", usuarioEnTaller = "MECANICO1", fechaEnTaller = DateTime.Now, maquinaEnTaller = "TALLER1",
                comentarioFinalizado = "Lista", usuarioFinalizado = "MECANICO1", fechaFinalizado = DateTime.Now, maquinaFinalizado = "TALLER1",
                comentarioEntregado = "Entregada", usuarioEntregado = "JEFE1", fechaEntregado = DateTime.Now, maquinaEntregado = "TALLER1"
            };
        }

        /// <summary>
        /// A used-part line for a workshop stage: part id and quantity only.
        /// </summary>
        private static RefaccionEnTaller usada(long idRefaccion, double cantidad)
        {
            return new RefaccionEnTaller { idRefaccion = idRefaccion, cantidad = cantidad };
        }

        [Fact]
        public void ordenRecorreSusEtapasYSeLeeDeNuevo()
        {
            OrdenTallerModelo modelo = new OrdenTallerModelo();
            long idCamion = nuevoCamion("CT-01");
            // Parent MOT and child MOT-01. The order reports the child, and the workshop stage
            // later records the parent.
            nuevaFalla("MOT", "");
            nuevaFalla("MOT-01", "MOT");
            Refaccion filtro = nuevaRefaccion("FIL-01", 10);

            OrdenTaller orden = nuevaOrden(idCamion, "MOT-01");
            // guardar returns a positive result and writes idOrdenTaller and consecutivo into the
            // order object.
            Assert.True(modelo.guardar(orden) > 0);
            Assert.True(orden.idOrdenTaller > 0 && orden.consecutivo > 0);

            // Each stage's data is saved and then avanzarFlujo moves the flow to that stage, in
            // the order REVISION, EN_TALLER, FINALIZADO, ENTREGADO.
            modelo.guardarTallerRevision(new OrdenTallerRevision { idOrdenTaller = orden.idOrdenTaller, tiempoEstimado = "2 h", trabajoRealizar = "Cambiar filtro", mecanicoAsignado = 3, usuarioCreacion = "MECANICO1", fechaCreacion = DateTime.Now, usuarioModificacion = "MECANICO1", fechaModificacion = DateTime.Now });
            modelo.avanzarFlujo(paso(orden.idOrdenTaller, EstatusOrdenTaller.REVISION));
            OrdenTallerEnTaller enTaller = new OrdenTallerEnTaller
            {
                idOrdenTaller = orden.idOrdenTaller, observaciones = "Filtro tapado", usuarioCreacion = "MECANICO1", fechaCreacion = DateTime.Now, usuarioModificacion = "MECANICO1", fechaModificacion = DateTime.Now,
                fallas = new List<FallaGeneralTaller> { new FallaGeneralTaller { codigoFalla = "MOT", comentarios = "Encontrada en taller" } },
                refacciones = new List<RefaccionEnTaller> { usada(filtro.idRefaccion, 3) }
            };
            // Saving the workshop stage with 3 filters used returns 1 and takes them out of stock:
            // 10 − 3 = 7, checked below.
            Assert.Equal(1, modelo.guardarTallerEnTaller(enTaller, orden));
            modelo.avanzarFlujo(paso(orden.idOrdenTaller, EstatusOrdenTaller.EN_TALLER));
            modelo.guardarTallerFinalizado(new OrdenTallerFinalizado { idOrdenTaller = orden.idOrdenTaller, horasTrabajo = 2.5, observaciones = "Sin fugas", mecanicoAsignado = 3, montoTotal = 451.5, usuarioCreacion = "MECANICO1", fechaCreacion = DateTime.Now, usuarioModificacion = "MECANICO1", fechaModificacion = DateTime.Now });
            modelo.avanzarFlujo(paso(orden.idOrdenTaller, EstatusOrdenTaller.FINALIZADO));
            modelo.guardarTallerEntregado(new OrdenTallerEntregado { idOrdenTaller = orden.idOrdenTaller, entregadoA = "Chofer Uno", observaciones = "Sin detalle", usuarioCreacion = "JEFE1", fechaCreacion = DateTime.Now, usuarioModificacion = "JEFE1", fechaModificacion = DateTime.Now });
            modelo.avanzarFlujo(paso(orden.idOrdenTaller, EstatusOrdenTaller.ENTREGADO));

            // Filtering by this order's id with today's dates returns only this order. The fourth
            // argument false keeps delivered orders, while true drops them, as the last order test
            // shows.
            OrdenTaller leida = modelo.ordenes(orden.idOrdenTaller, DateTime.Now, DateTime.Now, false).Single();
            Assert.Equal(EstatusOrdenTaller.ENTREGADO, leida.estatus);
            Assert.Equal("CT-01", leida.codigoInternoCamion);
            Assert.Equal(idCamion, leida.camion.idCamion);
            Assert.Equal(LugarRevision.RUTA, leida.lugarRevision);
            // The order's own failures hold only MOT-01; MOT is stored on the workshop stage.
            Assert.Equal("MOT-01", leida.fallas.Single().codigoFalla);
            // After ENTREGADO the order reads back with today's fechaEntrega.
            Assert.Equal(DateTime.Today, leida.fechaEntrega.Date);

            FlujoOrdenTaller flujo = modelo.obtenerFlujoOrdenTaller(orden.idOrdenTaller);
            Assert.Equal(orden.consecutivo, flujo.consecutivo);
            Assert.Equal("Falla en ruta", flujo.comentarioReportado);
            Assert.Equal("JEFE1", flujo.usuarioEntregado);
            Assert.Equal("Cambiar filtro", modelo.obtenerTallerRevision(orden.idOrdenTaller).trabajoRealizar);
            OrdenTallerEnTaller enTallerLeido = modelo.obtenerTallerEnTaller(orden.idOrdenTaller);
            Assert.Equal("MOT", enTallerLeido.fallas.Single().codigoFalla);
            Assert.Equal(3, enTallerLeido.refacciones.Single().cantidad);
            Assert.Equal(451.5, modelo.obtenerTallerFinalizado(orden.idOrdenTaller).montoTotal);
            Assert.Equal("Chofer Uno", modelo.obtenerTallerEntregado(orden.idOrdenTaller).entregadoA);
            Assert.Equal(7, existencia(filtro.idRefaccion));

            // The report DataTable has two rows for this order. The first carries the final status
            // text and lists the used part code in materialUtilizado.
            DataRow[] filas = modelo.ordenesTaller(DateTime.Now, DateTime.Now, EstatusOrdenTaller.TODOS, TipoOrdenTaller.TODOS).Select("idOrdenTaller=" + orden.idOrdenTaller);
            Assert.Equal(2, filas.Length);
            Assert.Equal("ENTREGADO", filas[0]["Estatus"]);
            Assert.Contains("FIL-01", (string)filas[0]["materialUtilizado"]);
        }

        [Fact]
        public void refaccionSeAgregaAUnServicioYCambiaSuCantidad()
        {
            RefaccionModelo modelo = new RefaccionModelo();
            Refaccion balata = nuevaRefaccion("BAL-01", 0);
            // Service 501 is just an id stored on the link. The part is saved with 0 stock.
            RefaccionServicio refaccionServicio = new RefaccionServicio { idServicioCamion = 501, idRefaccion = balata.idRefaccion, cantidad = 4 };

            // validarRefaccionServicio is true only once the part–service pair is stored: false
            // before saving, true after.
            Assert.False(modelo.validarRefaccionServicio(refaccionServicio));
            Assert.Equal(1, modelo.guardarRefaccionServicio(refaccionServicio));
            Assert.True(modelo.validarRefaccionServicio(refaccionServicio));
            refaccionServicio.cantidad = 6;
            // Changing the quantity to 6 updates the stored row. refaccionesServicio then returns
            // it joined with the part's code.
            Assert.Equal(1, modelo.actualizarCantidadServicioRefaccion(refaccionServicio));

            RefaccionServicio leida = modelo.refaccionesServicio(501).Single();
            Assert.Equal(6, leida.cantidad);
            Assert.Equal("BAL-01", leida.codigo);
            // Deleting the link returns 1 and leaves the service with no parts.
            Assert.Equal(1, modelo.eliminarServicioRefaccion(leida));
            Assert.Empty(modelo.refaccionesServicio(501));
        }

        [Fact]
        public void ordenSurtidaSumaALaExistenciaYDejaSuMovimiento()
        {
            Refaccion aceite = nuevaRefaccion("ACE-01", 5);
            Refaccion noSurtida = nuevaRefaccion("ACE-02", 5);
            // Order 9001 with consecutivo 31 exists only in memory; its id, consecutivo and type
            // go into the adjustment rows. The line with cantidadSurtida 0 must leave its part
            // untouched.
            Orden orden = new Orden
            {
                idOrden = 9001, consecutivo = 31, tipoOrden = TipoOrden.ORDEN_TALLER,
                productosOrden = new[] { new ProductoOrden { idProducto = aceite.idRefaccion, cantidadSurtida = 3 }, new ProductoOrden { idProducto = noSurtida.idRefaccion, cantidadSurtida = 0 } }
            };

            // Returns 1. The first part gains 3 (5 + 3 = 8) and the second stays at 5.
            Assert.Equal(1, new AjustesTallerModelo().guardarMovimientosOrdenSurtida(orden));

            Assert.Equal(8, existencia(aceite.idRefaccion));
            Assert.Equal(5, existencia(noSurtida.idRefaccion));
            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                // QuerySingle fails unless exactly one ajustes_taller row exists for the part. An
                // ORDEN_TALLER order gives origin ORDEN_COMPRA_TALLER, with idOrigen and
                // numeroOrigen taken from the order's id and consecutivo. The quantities are 3
                // moved, 5 before and 8 after, and the user is the cached idUsuario.
                var movimiento = conexion.QuerySingle<(int origen, long idOrigen, int numeroOrigen, double cantidad, double cantidadAnterior, double cantidadPosterior, long idUsuario)>(
                    "select origen, idOrigen, numeroOrigen, cantidad, cantidadAnterior, cantidadPosterior, idUsuario from ajustes_taller where idRefaccion=@idRefaccion", new { aceite.idRefaccion });
                Assert.Equal(((int)OrigenAjuste.ORDEN_COMPRA_TALLER, 9001L, 31, 3d, 5d, 8d, UsuarioLoginCache.idUsuario), movimiento);
            }
        }

        [Fact]
        public void quitarSurtidoUsoInternoYCambiosEnTallerSacanDeLaExistencia()
        {
            AjustesTallerModelo ajustes = new AjustesTallerModelo();
            OrdenTallerModelo ordenes = new OrdenTallerModelo();
            Refaccion banda = nuevaRefaccion("BAN-01", 20);
            // A transfer order supplying 6 units of a part that starts at 20.
            Orden traspaso = new Orden { idOrden = 9002, consecutivo = 32, tipoOrden = TipoOrden.ORDEN_TRASPASO_TALLER, productosOrden = new[] { new ProductoOrden { idProducto = banda.idRefaccion, cantidadSurtida = 6 } } };

            // Stock trace: supplying adds 6 (26), removing the supply takes the 6 back (20), and
            // an internal use of type TALLER takes 2 (18).
            ajustes.guardarMovimientosOrdenSurtida(traspaso);
            Assert.Equal(26, existencia(banda.idRefaccion));
            ajustes.guardarMovimientosOrdenQuitarSurtidoTaller(traspaso);
            Assert.Equal(20, existencia(banda.idRefaccion));
            ajustes.guardarMovimientosEnTaller(new UsoInterno { idUsoInterno = 7001, consecutivo = 4, tipo = TipoUsoInterno.TALLER, productosUsoInterno = new[] { new ProductoUsoInterno { idProducto = banda.idRefaccion, cantidad = 2 } } });
            Assert.Equal(18, existencia(banda.idRefaccion));

            //En taller: al actualizar solo sale la diferencia con lo que ya se había guardado
            OrdenTaller orden = nuevaOrden(nuevoCamion("CT-02"));
            // Saving the stage with 1 unit leaves 17. Raising the stored quantity to 4 takes 3
            // more, leaving 14.
            ordenes.guardar(orden);
            OrdenTallerEnTaller enTaller = new OrdenTallerEnTaller { idOrdenTaller = orden.idOrdenTaller, observaciones = "Banda rota", usuarioCreacion = "MECANICO1", fechaCreacion = DateTime.Now, usuarioModificacion = "MECANICO1", fechaModificacion = DateTime.Now, refacciones = new List<RefaccionEnTaller> { usada(banda.idRefaccion, 1) } };
            ordenes.guardarTallerEnTaller(enTaller, orden);
            OrdenTallerEnTaller leido = ordenes.obtenerTallerEnTaller(orden.idOrdenTaller);
            leido.refacciones.Single().cantidad = 4;
            Assert.Equal(1, ordenes.guardarTallerEnTaller(leido, orden));
            Assert.Equal(4, ordenes.obtenerTallerEnTaller(orden.idOrdenTaller).refacciones.Single().cantidad);
            Assert.Equal(14, existencia(banda.idRefaccion));

            using (MySqlConnection conexion = Conexion.obtenerConexion(TipoConexion.Local))
            {
                // Adjustment rows in insertion order, one per stock movement. There are two for
                // the transfer (supply and its removal), one for internal use, and two for the
                // workshop stage (the first save and the update).
                List<int> origenes = conexion.Query<int>("select origen from ajustes_taller where idRefaccion=@idRefaccion order by idAjusteTaller", new { banda.idRefaccion }).ToList();
                Assert.Equal(new[] { (int)OrigenAjuste.ORDEN_TRASPASO_TALLER, (int)OrigenAjuste.ORDEN_TRASPASO_TALLER, (int)OrigenAjuste.USO_INTERNO, (int)OrigenAjuste.MATERIAL_UTILIZADO_TALLER, (int)OrigenAjuste.MATERIAL_UTILIZADO_TALLER }, origenes);
            }
        }

        [Fact]
        public void actualizarOrdenYEtapasYFiltrarOrdenes()
        {
            OrdenTallerModelo modelo = new OrdenTallerModelo();
            long idCamion = nuevoCamion("CT-03");
            nuevaFalla("FRE", "");
            nuevaFalla("ELE", "");
            OrdenTaller orden = nuevaOrden(idCamion, "FRE");
            modelo.guardar(orden);

            orden.observaciones = "Frenos y luces";
            orden.fallas = new List<FallaGeneralTaller> { new FallaGeneralTaller { codigoFalla = "FRE" }, new FallaGeneralTaller { codigoFalla = "ELE" } };
            // Saving an order that already has an id updates it and returns 1, replacing its
            // failures with FRE and ELE.
            Assert.Equal(1, modelo.guardar(orden));
            orden.fallas = new List<FallaGeneralTaller>();
            // With noAgregarFallas set and an empty list, the save leaves the stored failures
            // alone, so both still read back.
            orden.noAgregarFallas = true;
            modelo.guardar(orden);
            OrdenTaller leida = modelo.ordenes(orden.idOrdenTaller, DateTime.Now, DateTime.Now, false).Single();
            Assert.Equal("Frenos y luces", leida.observaciones);
            // Codes are sorted before comparing so the check does not depend on the read order.
            Assert.Equal(new[] { "ELE", "FRE" }, leida.fallas.Select(f => f.codigoFalla).OrderBy(c => c));

            OrdenTallerRevision revision = new OrdenTallerRevision { idOrdenTaller = orden.idOrdenTaller, tiempoEstimado = "1 h", trabajoRealizar = "Revisar", usuarioCreacion = "MECANICO1", fechaCreacion = DateTime.Now, usuarioModificacion = "MECANICO1", fechaModificacion = DateTime.Now };
            modelo.guardarTallerRevision(revision);
            revision.trabajoRealizar = "Cambiar balatas";
            // Saving a stage a second time for the same order updates it and returns 1. The
            // finalizado and entregado stages below follow the same pattern.
            Assert.Equal(1, modelo.guardarTallerRevision(revision));
            Assert.Equal("Cambiar balatas", modelo.obtenerTallerRevision(orden.idOrdenTaller).trabajoRealizar);
            OrdenTallerFinalizado finalizado = new OrdenTallerFinalizado { idOrdenTaller = orden.idOrdenTaller, horasTrabajo = 1, usuarioCreacion = "MECANICO1", fechaCreacion = DateTime.Now, usuarioModificacion = "MECANICO1", fechaModificacion = DateTime.Now };
            modelo.guardarTallerFinalizado(finalizado);
            finalizado.horasTrabajo = 3;
            Assert.Equal(1, modelo.guardarTallerFinalizado(finalizado));
            Assert.Equal(3, modelo.obtenerTallerFinalizado(orden.idOrdenTaller).horasTrabajo);
            OrdenTallerEntregado entregado = new OrdenTallerEntregado { idOrdenTaller = orden.idOrdenTaller, entregadoA = "Patio", usuarioCreacion = "JEFE1", fechaCreacion = DateTime.Now, usuarioModificacion = "JEFE1", fechaModificacion = DateTime.Now };
            modelo.guardarTallerEntregado(entregado);
            entregado.entregadoA = "Chofer Dos";
            Assert.Equal(1, modelo.guardarTallerEntregado(entregado));
            Assert.Equal("Chofer Dos", modelo.obtenerTallerEntregado(orden.idOrdenTaller).entregadoA);
            // No workshop stage was saved for this order, so reading it returns null.
            Assert.Null(modelo.obtenerTallerEnTaller(orden.idOrdenTaller));

            //Revisión rápida: al cerrarla solo cambia su estatus
            OrdenTaller rapida = nuevaOrden(idCamion);
            rapida.tipoOrden = TipoOrdenTaller.REVISION_RAPIDA;
            rapida.estatus = EstatusOrdenTaller.R_INICIO;
            modelo.guardar(rapida);
            rapida.estatus = EstatusOrdenTaller.R_FINAL;
            // This second save carries changed observations; they must not be stored.
            rapida.observaciones = "No se guarda";
            modelo.guardar(rapida);
            // The fifth argument true is needed to find quick reviews. Without it the same lookup
            // comes back empty, as checked further down.
            OrdenTaller rapidaLeida = modelo.ordenes(rapida.idOrdenTaller, DateTime.Now, DateTime.Now, false, true).Single();
            Assert.Equal(EstatusOrdenTaller.R_FINAL, rapidaLeida.estatus);
            Assert.Equal("No enciende", rapidaLeida.observaciones);
            // The flow of a quick review can also be moved to R_FINAL, and the flow reads back
            // with that status.
            Assert.True(modelo.avanzarFlujo(paso(rapida.idOrdenTaller, EstatusOrdenTaller.R_FINAL)) > 0);
            Assert.Equal(EstatusOrdenTaller.R_FINAL, modelo.obtenerFlujoOrdenTaller(rapida.idOrdenTaller).estatus);

            Assert.Empty(modelo.ordenes(rapida.idOrdenTaller, DateTime.Now, DateTime.Now, false));
            modelo.avanzarFlujo(paso(orden.idOrdenTaller, EstatusOrdenTaller.ENTREGADO));
            // Id 0 lists every order in the date range. True as fourth argument leaves out
            // delivered orders, so the ENTREGADO order is gone while the quick review stays.
            List<long> noEntregadas = modelo.ordenes(0, DateTime.Now, DateTime.Now, true, true).Select(o => o.idOrdenTaller).ToList();
            Assert.DoesNotContain(orden.idOrdenTaller, noEntregadas);
            Assert.Contains(rapida.idOrdenTaller, noEntregadas);
            Assert.Contains(orden.idOrdenTaller, modelo.ordenes(0, DateTime.Now, DateTime.Now, false).Select(o => o.idOrdenTaller));
            // A date range starting tomorrow finds none of today's orders.
            Assert.Empty(modelo.ordenes(0, DateTime.Now.AddDays(1), DateTime.Now.AddDays(2), false));
            // Filtering by R_FINAL and REVISION_RAPIDA returns this review, and the Tipo column
            // holds REVISION_RAPIDA on every row.
            DataTable rapidas = modelo.ordenesTaller(DateTime.Now, DateTime.Now, EstatusOrdenTaller.R_FINAL, TipoOrdenTaller.REVISION_RAPIDA);
            Assert.Equal(rapida.idOrdenTaller, Convert.ToInt64(rapidas.Select("idOrdenTaller=" + rapida.idOrdenTaller).Single()["idOrdenTaller"]));
            Assert.Equal("REVISION_RAPIDA", rapidas.Rows.Cast<DataRow>().Select(r => (string)r["Tipo"]).Distinct().Single());
        }

        [Fact]
        public void catalogosDeFallasYRefaccionesYReporteDeLogistica()
        {
            OrdenTallerModelo modelo = new OrdenTallerModelo();
            nuevaFalla("SUS", "");
            FallaGeneralTaller amortiguador = nuevaFalla("SUS-01", "SUS");
            nuevaFalla("SUS-02", "SUS");
            // fallasTaller() lists only top-level failures; passing a parent code lists that
            // parent's children.
            Assert.Contains("SUS", modelo.fallasTaller().Select(f => f.codigoFalla));
            Assert.DoesNotContain("SUS-01", modelo.fallasTaller().Select(f => f.codigoFalla));
            Assert.Equal(new[] { "SUS-01", "SUS-02" }, modelo.fallasTaller("SUS").Select(f => f.codigoFalla).OrderBy(c => c));
            amortiguador.descripcion = "Amortiguador trasero";
            // Saving an existing failure updates it and returns 1. After eliminarFallaTaller, the
            // lookup by code returns null.
            Assert.Equal(1, modelo.guardarFallaTaller(amortiguador));
            Assert.Equal("Amortiguador trasero", modelo.fallaPorCodigo("SUS-01").descripcion);
            Assert.Equal(1, modelo.eliminarFallaTaller(amortiguador));
            Assert.Null(modelo.fallaPorCodigo("SUS-01"));

            RefaccionModelo refacciones = new RefaccionModelo();
            Refaccion activa = nuevaRefaccion("CAT-01", 2);
            Refaccion inactiva = nuevaRefaccion("CAT-02", 2, EstatusEntidad.Inactivo);
            activa.descripcion = "Filtro de aire";
            activa.existencia = 99;
            // Updating the part changes its description but not its stock: existencia was set to
            // 99 yet reads back as 2.
            Assert.Equal(1, refacciones.guardar(activa));
            Refaccion leida = refacciones.refaccionPorId(activa.idRefaccion);
            Assert.Equal("Filtro de aire", leida.descripcion);
            Assert.Equal(2, leida.existencia);
            // The read joins the category and provider, so their description and id come back with
            // the part.
            Assert.Equal("Motor", leida.categoria.descripcion);
            Assert.Equal(7, leida.proveedor.idProveedor);
            // catalogo() and catalogo(false) include inactive parts; catalogo(true) leaves them
            // out.
            Assert.Contains(inactiva.idRefaccion, refacciones.catalogo().Select(r => r.idRefaccion));
            Assert.Contains(inactiva.idRefaccion, refacciones.catalogo(false).Select(r => r.idRefaccion));
            Assert.DoesNotContain(inactiva.idRefaccion, refacciones.catalogo(true).Select(r => r.idRefaccion));
            Assert.Contains("Motor", refacciones.categoriaRefaccion().Select(c => c.descripcion));

            long idCamion = nuevoCamion("CT-04");
            // Saving a logistics report returns it with id and consecutivo filled.
            ReporteLogisticaTaller reporte = modelo.guardarReporteLogisticaTaller(new ReporteLogisticaTaller
            {
                idCamion = idCamion, lugar = "Carretera libre km 12", urlMaps = "https://maps.example/1", fallaGeneral = "Motor", posibleFalla = "Bomba de agua", comentarios = "Se calienta",
                estatus = EstatusReporteLogistica.GENERADO, idChofer = 4, telefono = "5550001111", cargado = true, noOrillado = false,
                fechaCreacion = DateTime.Now, usuarioCreacion = "LOGISTICA1", fechaModificacion = DateTime.Now, usuarioModificacion = "LOGISTICA1"
            });
            Assert.True(reporte.idReporteLogisticaTaller > 0 && reporte.consecutivo > 0);
            OrdenTaller orden = nuevaOrden(idCamion);
            modelo.guardar(orden);
            reporte.estatus = EstatusReporteLogistica.ATENDIDO;
            // asignarOrdenTaller links the order to the report, stores the report's new ATENDIDO
            // status and returns 1.
            Assert.Equal(1, modelo.asignarOrdenTaller(orden.idOrdenTaller, reporte));

            ReporteLogisticaTaller leido = modelo.obtenerReporteLogisticaTaller(reporte.idReporteLogisticaTaller);
            Assert.Equal("CT-04", leido.codigoInterno);
            Assert.True(leido.cargado);
            Assert.Equal(EstatusReporteLogistica.ATENDIDO, leido.estatus);
            // The logistics list with id 0 and today's dates shows the linked order's id, its
            // consecutivo in ordenTaller and the truck code.
            ReporteLogisticaTaller enLista = modelo.ordenesLogisticaTaller(0, DateTime.Now, DateTime.Now).Single(r => r.idReporteLogisticaTaller == reporte.idReporteLogisticaTaller);
            Assert.Equal(orden.idOrdenTaller, enLista.idOrdenTaller);
            Assert.Equal(orden.consecutivo, enLista.ordenTaller);
            Assert.Equal("CT-04", enLista.codigoInternoCamion);
        }

        [Fact]
        public void codigoDeRefaccionRepetidoSeDetecta()
        {
            RefaccionModelo modelo = new RefaccionModelo();
            Refaccion bujia = nuevaRefaccion("BUJ-01", 1);

            // validarCodigoExistente returns true when the code belongs to a part other than the
            // given id. With id 0 (a new part) the existing code counts as taken; with the part's
            // own id it does not; an unknown code does not either.
            Assert.True(modelo.validarCodigoExistente("BUJ-01", 0));
            Assert.False(modelo.validarCodigoExistente("BUJ-01", bujia.idRefaccion));
            Assert.False(modelo.validarCodigoExistente("BUJ-99", 0));
        }
    }
}
