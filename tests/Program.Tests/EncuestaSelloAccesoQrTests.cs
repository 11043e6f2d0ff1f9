/*
 * Drives three database-backed models through their main flows: surveys, the branch folder
 * structure, and QR access codes for remissions, transfers and workshop reports. Each test seeds
 * the rows it needs with raw SQL through BaseDatos, calls the model, and checks the outcome
 * through the model's own readers or through direct queries. The constructors only open the
 * session; the helpers read the current branch and user name from UsuarioLoginCache. Several
 * checks depend on the order of calls, such as answering a survey before reading it back, or
 * saving a QR code twice so that the first one expires.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class EncuestaTests
    {
        public EncuestaTests()
        {
            Sesion.iniciar();
        }

        [Fact]
        public void contestarEncuestaDeEntregaSeLeeEnPreguntasElementoYReporte()
        {
            // Inserts five delivery questions with tipo 0, numbered in consecutive order. Only the
            // last one uses answer type 1, and it receives the numeric rating below.
            string[] preguntas = { "Su pedido llego a tiempo", "Los productos son los correctos", "Las cantidades son las correctas", "Descarga con danos", "Calificacion general" };
            for (int i = 0; i < preguntas.Length; i++)
            {
                BaseDatos.insertar("insert into encuesta (consecutivo, pregunta, tipo, tipoRespuesta) values (@consecutivo, @pregunta, 0, @tipoRespuesta)",
                    new { consecutivo = i + 1, pregunta = preguntas[i], tipoRespuesta = i == 4 ? 1 : 0 });
            }
            EncuestaModelo modelo = new EncuestaModelo();

            // Before anything is answered, the questions come back in consecutivo order with
            // contestado null for element 501.
            List<RespuestaEncuesta> lista = modelo.listaPreguntas(TipoEncuesta.ENTREGA, 501).ToList();
            Assert.Equal(preguntas, lista.Select(p => p.pregunta));
            Assert.All(lista, p => Assert.Null(p.contestado));
            // Answers go into respuesta in the same order as the questions; after saving, they
            // come back through contestado.
            string[] respuestas = { "SI", "SI", "NO", "NO", "9" };
            for (int i = 0; i < lista.Count; i++)
            {
                lista[i].respuesta = respuestas[i];
            }

            EncuestaElemento encuesta = new EncuestaElemento { idElemento = 501, tipoEncuesta = TipoEncuesta.ENTREGA, nombreCliente = "MATERIALES PEREZ", observaciones = "Todo bien", preguntas = lista };
            // Saving with the user name fills encuesta.idEncuestaElemento, which the read-back is
            // then compared against.
            Assert.True(modelo.guardarPreguntaEncuesta(encuesta, UsuarioLoginCache.username));

            EncuestaElemento leida = modelo.obtenerEncuestaElemento(TipoEncuesta.ENTREGA, 501);
            Assert.Equal(encuesta.idEncuestaElemento, leida.idEncuestaElemento);
            Assert.Equal("MATERIALES PEREZ", leida.nombreCliente);
            Assert.Equal(UsuarioLoginCache.username, leida.usuarioCreacion);
            Assert.Equal(respuestas, modelo.listaPreguntas(TipoEncuesta.ENTREGA, 501).Select(p => p.contestado));
            // Answers belong to one element: element 502 still shows every question unanswered.
            Assert.All(modelo.listaPreguntas(TipoEncuesta.ENTREGA, 502), p => Assert.Null(p.contestado));

            // The report has one column per question text, plus the client, the survey type, and
            // the observations under Sugerencias. A date range with no surveys gives no rows; here
            // that query also uses branch 0.
            DataTable reporte = modelo.reporteEncuesta(DateTime.Today, DateTime.Today, TipoEncuesta.ENTREGA, UsuarioLoginCache.sucursalActual.idSucursal);
            DataRow fila = reporte.Rows.Cast<DataRow>().Single(r => (string)r["Cliente"] == "MATERIALES PEREZ");
            Assert.Equal("ENTREGA", fila["Tipo de Encuesta (Presencial/Post Venta)"]);
            Assert.Equal("SI", fila["Su pedido llego a tiempo"]);
            Assert.Equal("NO", fila["Descarga con danos"]);
            Assert.Equal("9", fila["Calificacion general"]);
            Assert.Equal("Todo bien", fila["Sugerencias"]);
            Assert.Empty(modelo.reporteEncuesta(DateTime.Today.AddDays(1), DateTime.Today.AddDays(2), TipoEncuesta.ENTREGA, 0).Rows);
        }

        [Fact]
        public void encuestaWebSeReportaPorSucursalYSeValidaPorCodigo()
        {
            // Seeds one remission at branch 100010 and four answered rows: one post-sale row
            // (tipoEncuesta 1) and three counter rows (tipoEncuesta 0). All are dated now, so
            // today's report finds them.
            BaseDatos.insertar("insert into remision_sucursal (idRemision, consecutivo, cliente, sucursalOrigen) values (9001, 1234, 'FERRETERIA LOPEZ', 100010)");
            BaseDatos.insertar("insert into encuesta_respondida (codigoElemento, tipoEncuesta, fecha, calidadDelProductoRecibido, rapidezServicio, nosRecomendarian, usuarioCreacion) " +
                "values ('R10ABCDE0001234', 1, now(), 4, -1, 1, 'CAJERO1')");
            BaseDatos.insertar("insert into encuesta_respondida (codigoElemento, tipoEncuesta, fecha, precios, productosEncontrados, comoConocio, estatus) values " +
                "('R10ABCDE0001234', 0, now(), 3, 1, 'Publicidad', 1), ('T10ABCDE0000077', 0, now(), 2, 0, 'Otro', 1), ('T20ABCDE0000078', 0, now(), 2, 0, 'Otro', 1)");
            EncuestaModelo modelo = new EncuestaModelo();

            // The post-sale row is expected to carry the seeded remission's client and
            // consecutive. A rating of 4 shows as text, -1 as an empty string, and 1 as SI.
            DataRow postVenta = modelo.reporteEncuesta(DateTime.Today, DateTime.Today, TipoEncuesta.POST_VENTA, 100010).Rows.Cast<DataRow>().Single();
            Assert.Equal("FERRETERIA LOPEZ", postVenta["cliente"]);
            Assert.Equal(1234L, Convert.ToInt64(postVenta["remision"]));
            Assert.Equal("4", postVenta["Calidad del producto recibido"]);
            Assert.Equal("", postVenta["Rapidez del servicio"]);
            Assert.Equal("SI", postVenta["Nos recomendarias"]);
            // The same query for branch 100020 returns nothing, so the report is filtered by
            // branch.
            Assert.Empty(modelo.reporteEncuesta(DateTime.Today, DateTime.Today, TipoEncuesta.POST_VENTA, 100020).Rows);

            // Only two of the three counter rows are reported for branch 100010: one with the
            // remission's client and one labelled CLIENTE VENTANILLA. Sorting in descending order
            // makes the comparison independent of row order.
            List<DataRow> mostrador = modelo.reporteEncuesta(DateTime.Today, DateTime.Today, TipoEncuesta.MOSTRADOR, 100010).Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "FERRETERIA LOPEZ", "CLIENTE VENTANILLA" }, mostrador.Select(r => (string)r["cliente"]).OrderByDescending(c => c));
            Assert.Equal("Publicidad", mostrador.Single(r => (string)r["cliente"] == "FERRETERIA LOPEZ")["Como conocio el Punto de Venta"]);

            // validarEncuesta returns 1 for a code already answered with type 1, and 0 for a code
            // never answered.
            Assert.Equal(1, modelo.validarEncuesta("R10ABCDE0001234", 1));
            Assert.Equal(0, modelo.validarEncuesta("R10ABCDE0009999", 1));
            // Nothing was saved as a post-sale element 501, so the reader returns null.
            Assert.Null(modelo.obtenerEncuestaElemento(TipoEncuesta.POST_VENTA, 501));
        }
    }

    public class SelloTests
    {
        public SelloTests()
        {
            Sesion.iniciar();
        }

        /// <summary>
        /// Builds an unsaved node. Its level is 0 when the parent is "0" and 1 otherwise, and only
        /// folders (tipoArchivo 0) allow adding children. codigoPrincipal is the first two
        /// characters of the code, so MA-C01-1 gives MA.
        /// </summary>
        private static EstructuraSucursal nueva(string codigo, string nombre, string padre, int consecutivo, int tipoArchivo, bool permiteModificar)
        {
            return new EstructuraSucursal
            {
                codigo = codigo,
                nombreArchivoCarpeta = nombre,
                nivel = padre == "0" ? 0 : 1,
                padre = padre,
                rutaFisica = "/sello/" + codigo,
                consecutivo = consecutivo,
                tipoArchivo = tipoArchivo,
                permiteAgregar = tipoArchivo == 0,
                codigoPrincipal = codigo.Substring(0, 2),
                permiteModificar = permiteModificar,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaCreacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now
            };
        }

        [Fact]
        public void estructuraDeLaSucursalSeCreaDelCatalogoSeAvanzaRenombraYElimina()
        {
            // The catalog folders are inserted out of consecutive order, and one of them is a
            // level-2 child of C01.
            BaseDatos.insertar("insert into estructura_carpetas (codigo, nombreCarpeta, nivel, padre, consecutivo, permiteAgregar, permiteModificar) values " +
                "('C02', 'Seguridad', 1, 'SELLO', 2, 1, 0), ('C01', 'Limpieza', 1, 'SELLO', 1, 1, 0), ('C0101', 'Bitacoras', 2, 'C01', 1, 0, 1)");
            SelloModelo modelo = new SelloModelo();

            // Only the direct children of SELLO come back, sorted by consecutivo, so the C0101
            // child is left out.
            List<EstructuraCarpetas> carpetas = modelo.obtenerEstructura("SELLO");
            Assert.Equal(new[] { "Limpieza", "Seguridad" }, carpetas.Select(c => c.nombreCarpeta));
            Assert.True(carpetas[0].permiteAgregar);

            // Saving returns the node with its new id. The root hangs from parent "0", each
            // catalog folder is copied under it with its own consecutive and modify flag, and a
            // file goes into MA-C01.
            EstructuraSucursal raiz = modelo.guardarEstructuraSucursal(nueva("MA", "MATRIZ", "0", 1, 0, false));
            Assert.True(raiz.idEstructuraSucursal > 0);
            foreach (EstructuraCarpetas carpeta in carpetas)
            {
                modelo.guardarEstructuraSucursal(nueva("MA-" + carpeta.codigo, carpeta.nombreCarpeta, "MA", carpeta.consecutivo, 0, carpeta.permiteModificar));
            }
            modelo.guardarEstructuraSucursal(nueva("MA-C01-1", "bitacora enero.pdf", "MA-C01", 1, 1, true));

            // Checks three lookups. Name plus parent "0" finds the root. An empty name with parent
            // MA lists its folders in consecutive order. The call with the third flag set to true
            // is expected to include all four MA nodes: the root, two folders and the file.
            Assert.Equal("MA", modelo.obtenerEstructuraSucursal("MATRIZ", "0").Single().codigo);
            Assert.Equal(new[] { "Limpieza", "Seguridad" }, modelo.obtenerEstructuraSucursal("", "MA").Select(e => e.nombreArchivoCarpeta));
            Assert.Equal(4, modelo.obtenerEstructuraSucursal("", "", true).Count(e => e.codigoPrincipal == "MA"));

            // With only a code, the single matching node is returned.
            EstructuraSucursal archivo = modelo.obtenerEstructuraSucursal("MA-C01-1");
            Assert.Equal("/sello/MA-C01-1", archivo.rutaFisica);
            archivo.porcentaje = 50;
            archivo.nombreArchivoCarpeta = "bitacora febrero.pdf";
            archivo.usuarioModificacion = "SUPERVISOR";
            // Progress and rename are separate updates. Both are expected to succeed on a
            // modifiable file and to persist the progress, the new name and the modifying user.
            Assert.True(modelo.actualizarEstructuraAvance(archivo));
            Assert.True(modelo.actualizarEstructuraSucursal(archivo));
            EstructuraSucursal leido = modelo.obtenerEstructuraSucursal("MA-C01-1");
            Assert.Equal(50, leido.porcentaje);
            Assert.Equal("bitacora febrero.pdf", leido.nombreArchivoCarpeta);
            Assert.Equal("SUPERVISOR", leido.usuarioModificacion);
            // The filter matches text in the name within one codigoPrincipal, so a different
            // principal code finds nothing.
            Assert.Equal("MA-C01-1", modelo.filtroEstructuraSucursal("febrero", "MA").Single().codigo);
            Assert.Empty(modelo.filtroEstructuraSucursal("febrero", "OTRA"));

            // After deletion, the file no longer shows up under its parent or in the filter.
            Assert.True(modelo.actualizarEstructuraEliminar(archivo));
            Assert.Empty(modelo.obtenerEstructuraSucursal("", "MA-C01"));
            Assert.Empty(modelo.filtroEstructuraSucursal("febrero", "MA"));
        }

        [Fact]
        public void carpetaProtegidaNoSeRenombraNiEliminaYNoLlevaAvance()
        {
            SelloModelo modelo = new SelloModelo();
            // One folder is protected (permiteModificar false); the other is modifiable.
            EstructuraSucursal carpeta = modelo.guardarEstructuraSucursal(nueva("MB-C01", "Limpieza", "MB", 1, 0, false));
            EstructuraSucursal libre = modelo.guardarEstructuraSucursal(nueva("MB-C09", "Extras", "MB", 9, 0, true));

            carpeta.nombreArchivoCarpeta = "Otro nombre";
            carpeta.porcentaje = 80;
            // Rename and delete are refused on the protected folder. Progress is refused on a
            // folder even when that folder is modifiable.
            Assert.False(modelo.actualizarEstructuraSucursal(carpeta));
            Assert.False(modelo.actualizarEstructuraEliminar(carpeta));
            Assert.False(modelo.actualizarEstructuraAvance(libre));

            // Nothing changed in storage: the original name remains, progress is still 0, and both
            // folders are still listed.
            EstructuraSucursal leida = modelo.obtenerEstructuraSucursal("MB-C01");
            Assert.Equal("Limpieza", leida.nombreArchivoCarpeta);
            Assert.Equal(0, leida.porcentaje);
            Assert.Equal(2, modelo.obtenerEstructuraSucursal("", "MB").Count);
        }
    }

    public class AccesoQrTests
    {
        public AccesoQrTests()
        {
            Sesion.iniciar();
        }

        /// <summary>
        /// Inserts the remission_sucursal row for the current branch and returns a Remision with
        /// the trip in flujo. The creating user is the seller that notifications are filtered by.
        /// </summary>
        private static Remision remision(long idRemision, int consecutivo, int numeroViaje, string usuario, string cliente)
        {
            BaseDatos.insertar("insert into remision_sucursal (idRemision, consecutivo, cliente, sucursalOrigen) values (@idRemision, @consecutivo, @cliente, @idSucursal)",
                new { idRemision, consecutivo, cliente, UsuarioLoginCache.sucursalActual.idSucursal });
            return new Remision
            {
                idRemision = idRemision,
                consecutivo = consecutivo,
                flujo = new FlujoRemision { idRemision = idRemision, numeroViaje = numeroViaje },
                sucursal = UsuarioLoginCache.sucursalActual,
                usuarioCreacion = usuario
            };
        }

        [Fact]
        public void codigoGeneradoQuedaPendienteHastaCapturarse()
        {
            AccesoQrModelo modelo = new AccesoQrModelo();
            long idSucursal = UsuarioLoginCache.sucursalActual.idSucursal;
            // Saving a remission generates a code that is pending for its creating user;
            // usuarioModificacion holds the logged-in user who saved it.
            modelo.guardar(remision(7001, 701, 1, "VENDEDOR1", "CONSTRUCTORA DEL NORTE"));

            AccesoQr pendiente = modelo.listadoNotificaciones("VENDEDOR1", idSucursal, new List<string> { "REMISION" }).Single();
            Assert.Equal(701, pendiente.consecutivo);
            Assert.Equal("CONSTRUCTORA DEL NORTE", pendiente.cliente);
            Assert.Equal(EstatusQr.Generado, pendiente.estatus);
            Assert.Equal(UsuarioLoginCache.username, pendiente.usuarioModificacion);
            // cuantosCodigosPendientes counts the same pending codes that the listing shows.
            Assert.Equal(1, modelo.cuantosCodigosPendientes("VENDEDOR1", idSucursal, "REMISION"));

            // Capturing the code for a remission and trip updates one row. It moves the same
            // record to VIGENTE under the capturing user, which removes it from the pending list
            // and the count.
            Assert.Equal(1, modelo.guardarCodigo(7001, 1, "CHECADOR"));
            AccesoQr capturado = modelo.validacion(new AccesoQr { idRemision = 7001, numeroViaje = 1 });
            Assert.Equal(pendiente.idAccesoQr, capturado.idAccesoQr);
            Assert.Equal(EstatusQr.VIGENTE, capturado.estatus);
            Assert.Equal("CHECADOR", capturado.usuarioModificacion);
            Assert.Empty(modelo.listadoNotificaciones("VENDEDOR1", idSucursal, new List<string> { "REMISION" }));
            Assert.Equal(0, modelo.cuantosCodigosPendientes("VENDEDOR1", idSucursal, "REMISION"));
        }

        [Fact]
        public void validacionDeUnCodigoRegeneradoDaElUltimo()
        {
            AccesoQrModelo modelo = new AccesoQrModelo();
            Remision viaje = remision(7005, 705, 1, "VENDEDOR5", "GRUPO CONSTRUCTOR");
            // Saving twice regenerates the code. Validation is expected to return the most recent
            // one, which has the highest idAccesoQr for the remission and is still in Generado.
            modelo.guardar(viaje);
            modelo.guardar(viaje);

            AccesoQr vigente = modelo.validacion(new AccesoQr { idRemision = 7005, numeroViaje = 1 });
            Assert.Equal(EstatusQr.Generado, vigente.estatus);
            Assert.Equal(BaseDatos.valor<long>("select max(idAccesoQr) from acceso_qr where idRemision=7005"), vigente.idAccesoQr);
        }

        [Fact]
        public void codigoRegeneradoOmitidoYVentanillaNoQuedanPendientes()
        {
            AccesoQrModelo modelo = new AccesoQrModelo();
            long idSucursal = UsuarioLoginCache.sucursalActual.idSucursal;
            Remision viaje = remision(7002, 702, 2, "VENDEDOR2", "OBRAS DEL BAJIO");
            // Remission 7002 is saved twice, leaving one VENCIDO code. 7003 belongs to a client
            // whose name contains CLIENTE VENTANILLA, and 7004 belongs to another seller.
            modelo.guardar(viaje);
            modelo.guardar(viaje);
            modelo.guardar(remision(7003, 703, 1, "VENDEDOR2", "CLIENTE VENTANILLA SUPER CEDIS"));
            modelo.guardar(remision(7004, 704, 1, "VENDEDOR3", "MATERIALES DEL SUR"));

            Assert.Equal(1L, BaseDatos.valor<long>("select count(*) from acceso_qr where idRemision=7002 and estatus=@estatus", new { estatus = EstatusQr.VENCIDO }));
            // The seller sees only the live code of 7002: neither the expired code nor the CLIENTE
            // VENTANILLA code is pending.
            AccesoQr pendiente = modelo.listadoNotificaciones("VENDEDOR2", idSucursal, new List<string> { "REMISION" }).Single();
            Assert.Equal(7002, pendiente.idRemision);
            // With an empty user name, the listing covers every seller of the branch, giving 7002
            // and 7004; another branch gives nothing.
            Assert.Equal(2, modelo.listadoNotificaciones("", idSucursal, new List<string> { "REMISION" }).Count(a => a.idRemision >= 7002 && a.idRemision <= 7004));
            Assert.Empty(modelo.listadoNotificaciones("VENDEDOR2", 100020, new List<string> { "REMISION" }));

            // Omitting by idAccesoQr updates one row, sets the code to NO_REQUERIDO, and clears
            // the pending count.
            Assert.Equal(1, modelo.omitirCodigo(pendiente.idAccesoQr, "GERENTE", "REMISION"));
            Assert.Equal(0, modelo.cuantosCodigosPendientes("VENDEDOR2", idSucursal, "REMISION"));
            Assert.Equal((int)EstatusQr.NO_REQUERIDO, BaseDatos.valor<int>("select estatus from acceso_qr where idAccesoQr=@idAccesoQr", new { pendiente.idAccesoQr }));
        }

        [Fact]
        public void transferenciasYReportesDeTallerSeListanCuentanYOmiten()
        {
            AccesoQrModelo modelo = new AccesoQrModelo();
            long idSucursal = UsuarioLoginCache.sucursalActual.idSucursal;
            // One person serves as both the client and the driver. Two transfers are seeded for
            // the seller, and only the unpaid one (801) is expected to be pending.
            long idPersona = BaseDatos.insertar("insert into persona (nombre, apellidoPaterno, apellidoMaterno) values ('JUAN', 'RAMOS', 'GIL')");
            long idCliente = BaseDatos.insertar("insert into cliente (idPersona) values (@idPersona)", new { idPersona });
            long idChofer = BaseDatos.insertar("insert into empleado (idPersona) values (@idPersona)", new { idPersona });
            long idRemision = BaseDatos.insertar("insert into remision (consecutivo, idCliente, idSucursal, esTransferencia, usuarioCreacion, fechaCreacion) values (801, @idCliente, @idSucursal, 1, 'VENDEDOR5', now())",
                new { idCliente, idSucursal });
            BaseDatos.insertar("insert into remision (consecutivo, idCliente, idSucursal, esTransferencia, pagado, usuarioCreacion, fechaCreacion) values (802, @idCliente, @idSucursal, 1, 1, 'VENDEDOR5', now())",
                new { idCliente, idSucursal });
            // The workshop report points to a truck and to general and specific failure codes;
            // their descriptions feed the listing's detail text.
            long idCamion = BaseDatos.insertar("insert into camion (codigoInterno, nombre) values ('T-07', 'TORTON BLANCO')");
            BaseDatos.insertar("insert into falla_general_taller (codigoFalla, descripcion) values ('F01', 'MOTOR'), ('F0101', 'SOBRECALENTAMIENTO')");
            BaseDatos.insertar("insert into reporte_logistica_taller (consecutivo, idCamion, idChofer, fallaGeneral, posibleFalla, comentarios, cargado, telefono, lugar, usuarioCreacion, fechaCreacion) " +
                "values (31, @idCamion, @idChofer, 'F01', 'F0101', 'Tira agua', 1, '4421234567', 'Carretera 57', 'VENDEDOR5', now())", new { idCamion, idChofer });

            // Transfers come before workshop reports in the listing. For a report, cliente is the
            // truck's internal code and name joined by a hyphen. detalles is the two failure
            // descriptions in brackets followed by the comments, and chofer is only the first
            // name.
            List<AccesoQr> listado = modelo.listadoNotificaciones("VENDEDOR5", idSucursal, new List<string> { "TRANSFERENCIA", "TALLER" });
            Assert.Equal(2, listado.Count);
            Assert.Equal(idRemision, listado[0].idRemision);
            Assert.Equal("JUAN RAMOS GIL", listado[0].cliente);
            Assert.Equal("T-07 - TORTON BLANCO", listado[1].cliente);
            Assert.Equal("[MOTOR - SOBRECALENTAMIENTO] -  Tira agua", listado[1].detalles);
            Assert.Equal("JUAN", listado[1].chofer);
            Assert.True(listado[1].cargado);
            Assert.Equal("Carretera 57", listado[1].lugar);
            Assert.Equal(1, modelo.cuantosCodigosPendientes("VENDEDOR5", idSucursal, "TRANSFERENCIA"));
            Assert.Equal(1, modelo.cuantosCodigosPendientes("VENDEDOR5", idSucursal, "TALLER"));

            // For transfers, omitirCodigo takes the remission id, not an idAccesoQr. Afterwards
            // only the workshop report (consecutive 31) is left.
            Assert.Equal(1, modelo.omitirCodigo(idRemision, "GERENTE", "TRANSFERENCIA"));
            Assert.Equal(0, modelo.cuantosCodigosPendientes("VENDEDOR5", idSucursal, "TRANSFERENCIA"));
            Assert.Equal(31, modelo.listadoNotificaciones("VENDEDOR5", idSucursal, new List<string> { "TRANSFERENCIA", "TALLER" }).Single().consecutivo);
        }

        [Fact]
        public void capturarCodigoDeUnViajeSinCodigoNoCambiaNada()
        {
            AccesoQrModelo modelo = new AccesoQrModelo();

            // For a trip that never got a code, capture changes 0 rows and validation returns
            // null.
            Assert.Equal(0, modelo.guardarCodigo(7999, 1, "CHECADOR"));
            Assert.Null(modelo.validacion(new AccesoQr { idRemision = 7999, numeroViaje = 1 }));
        }
    }
}
