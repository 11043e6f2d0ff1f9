/*
 * Tests that drive invoicing through FacturaService against the SDK and the database, plus tests
 * of the portal's invoice programming model. Each FacturaTests instance builds its own temporary
 * folder with "sdk" and "empresa" subfolders. It also inserts a configuration row keyed by a
 * random tipo and a folio row for a random serie that starts at 0, so the first stamped document
 * of a test gets folio 1. The test class is also the service's opener, so every status text the
 * service reports lands in the estatus list. Most invoice tests chain remisionPagada, documento
 * and GenerarDocumento (facturada bundles them), then check the database rows and the XML/PDF
 * files the SDK leaves in the company folder. FacturaPortalTests insert portal_facturas rows
 * directly and read them back through buscarProgramacion.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Contpaqi;
using Common.Contracts;
using Common.Entities;
using Common.FacturacionCommon;
using Common.Objetos;
using Common.Response;
using Common.ValueObjects;
using Common.Views;
using ContpaqiSdkComercial;
using Domain.Models;
using Domain.Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Facturación con FacturaService sobre el SDK de Contpaqi (el stand-in) como la harían las pantallas: cada prueba
    /// tiene su empresa y la carpeta de los ejecutables en una carpeta temporal, su configuración (tipo de acceso propio)
    /// y su serie con folio en la base de datos.
    /// </summary>
    public class FacturaTests : IDisposable, IOpenerFacturas
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder; Dispose
        /// deletes it recursively with everything the SDK wrote into it.
        /// </summary>
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "facturas-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The configuration row is looked up by this value (servicio passes it as sistema,
        /// configuracion as the type), so a test only ever reads its own row.
        /// </summary>
        private readonly string tipo = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// Keys the folio row and is part of every generated file name, e.g. serie "FA1B2C3" and
        /// folio 1 give "FA1B2C31.xml" in archivo.
        /// </summary>
        private readonly string serie = "F" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
        /// <summary>
        /// Filled by cambiarTextoEstatus in call order; tests check it with Contains or, after
        /// facturarControlFactura, with Last.
        /// </summary>
        private readonly List<string> estatus = new List<string>();
        private readonly RemisionModelo remisionModelo = new RemisionModelo();

        public FacturaTests()
        {
            // The session must be started before any BaseDatos call, including the inserts just
            // below.
            Sesion.iniciar();
            // Both folders must exist before the SDK or the company is opened; the "comprobantes"
            // path is stored in the configuration but never created here.
            Directory.CreateDirectory(Path.Combine(carpeta, "sdk"));
            Directory.CreateDirectory(Path.Combine(carpeta, "empresa"));
            // Both inserts go in one call. The folio row starts at 0, which is why the first
            // GenerarDocumento of a test asserts folio 1. The idSucursal 100010 here must match
            // the one every FacturaService and Documento in this class uses.
            BaseDatos.valor<int>("insert into contpaqi_configuracion (SdkRutaEjecutables, SdkSistema, SdkUsuario, SdkClave, SdkRutaEmpresa, SdkRutaReporte, " +
                "SdkRutaComprobantes, sistemaOrigen, codigoConcepto, serie, passwordEmisor, maquina, idSucursal, tipo, sistema, url, estatus, idEmpresaContpaq) values " +
                "(@sdk, 'CONTPAQ I COMERCIAL', 'SUPERVISOR', '', @empresa, @reporte, @comprobantes, 205, 'FACTURA', @serie, '12345678a', 'CAJA1', 100010, @tipo, 'COMERCIAL', '', 1, 1); " +
                "insert into contpaqi_folio (idSucursal, serie, idEmpresaContpaq, codigoConcepto, folio) values (100010, @serie, 1, 'FACTURA', 0)",
                new { sdk = ruta("sdk"), empresa = ruta("empresa"), reporte = ruta("sdk") + "/Factura.rdl", comprobantes = ruta("comprobantes"), serie, tipo });
        }

        /// <summary>
        /// Only the folder is removed; the database rows inserted by the constructor and the tests
        /// stay behind, which is why tipo and serie are random.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(carpeta, true);
        }

        /// <summary>
        /// Enabling or disabling controls has no effect in tests.
        /// </summary>
        void IOpenerFacturas.modificarControl(bool habilitar) { }

        /// <summary>
        /// Only the text is kept; the background color is ignored.
        /// </summary>
        void IOpenerFacturas.cambiarTextoEstatus(string texto, Color colorFondo)
        {
            estatus.Add(texto);
        }

        private string ruta(string nombre)
        {
            return Path.Combine(carpeta, nombre);
        }

        /// <summary>Archivo que el SDK deja en "&lt;empresa&gt;\XML_SDK\&lt;serie&gt;&lt;folio&gt;" (en Linux, un archivo junto a la empresa).</summary>
        private string archivo(int folio, string extension)
        {
            // Built with backslashes whatever the OS: on Windows this is a file inside the XML_SDK
            // subfolder, elsewhere the whole tail is one file name next to the company folder, as
            // the summary above says.
            return ruta("empresa") + "\\XML_SDK\\" + serie + folio + extension;
        }

        private FacturaService servicio()
        {
            // A fresh service per call; opener = this routes status texts into estatus. Tests that
            // need the SDK left open reuse one instance instead.
            return new FacturaService { sistema = tipo, idSucursal = 100010, opener = this };
        }

        private ConfiguracionContpaqi configuracion()
        {
            // Reads back the row inserted in the constructor through the same lookup the service
            // uses (type, machine name, branch).
            return new CFDIComprobanteModelo().obtenerConfiguracionContpaqi(tipo, Environment.MachineName, 100010);
        }

        private static DatosFiscales datosFiscales(string rfc, string razonSocial)
        {
            // A real datos_fiscales row is inserted only to obtain a fresh id; that id, as a
            // string, is the client code later searched in the SDK.
            long id = BaseDatos.valor<long>("insert into datos_fiscales (regimenFiscal, usoCfdi) values ('601', 'G01'); select LAST_INSERT_ID();");
            return new DatosFiscales
            {
                idDatosFiscales = id, rfc = rfc, nombreRazonSocial = razonSocial, regimenFiscal = "601", usoCfdi = "G01",
                pais = new Pais { descripcion = "MEXICO" }, estado = new Estado { descripcion = "VERACRUZ" },
                municipio = new Municipio { descripcion = "XALAPA" }, ciudad = new Ciudad { descripcion = "XALAPA" },
                colonia = "CENTRO", codigoPostal = "91000", calle = "ENRIQUEZ", numeroExterior = "10", numeroInterior = "",
                telefono = "2281234567", correo = "compras@example.com", correo2 = "", correo3 = ""
            };
        }

        private static Producto producto(string codigo, string descripcion)
        {
            // Every product gets the same fiscal code and unit; only code and description vary
            // between calls.
            return new Producto { codigoInterno = codigo, descripcion = descripcion, codigoFiscal = "30131602", unidad = new CfdiUnidad { unidad = "PIEZA" } };
        }

        /// <summary>
        /// Remisión de tabique y cemento guardada y pagada, con sus productos dados de alta en la empresa de Contpaqi.
        /// </summary>
        private Remision remisionPagada()
        {
            long tabique = Ventas.producto("TAB", 100), cemento = Ventas.producto("CEM", 100);
            // The lines are 10 at 5 and 2 at 200, i.e. 50 + 400 = 450, the total later asserted in
            // the XML and in validacionTotales.
            RemisionDTO guardada = remisionModelo.guardar(Ventas.remision(2, Ventas.cliente("JUAN"), (tabique, 10, 5), (cemento, 2, 200)));
            // Paying sets the estatus to PAGADO, which documento turns into elementoPagado;
            // without it GenerarDocumento answers "Elemento no pagado".
            remisionModelo.pagar(guardada.idRemision, "CAJERO1", 100010, EstatusVentas.PAGADO, Elemento.REMISION, TipoElemento.REMISION);
            FacturaService facturaService = servicio();
            // Registering both products in the SDK company is required, otherwise stamping fails
            // with the "008 - [PROD ...] - El producto no existe" message seen in a later test.
            Assert.Equal(1, facturaService.GuardarProducto(producto("TAB", "TABIQUE ROJO")).Exito);
            Assert.Equal(1, facturaService.GuardarProducto(producto("CEM", "CEMENTO GRIS")).Exito);
            // Re-read so that consecutivo, fechaCreacion, estatus and productosRemision come from
            // the stored remission rather than the DTO.
            return remisionModelo.buscar(new RemisionDTO { idRemision = guardada.idRemision });
        }

        /// <summary>
        /// El documento que la pantalla arma con la remisión y los datos de facturación que captura.
        /// </summary>
        private static Documento documento(Remision remision, DatosFiscales datosFiscales)
        {
            // elementoPagado and elementoCancelado are derived from the remission estatus, monto
            // from its total, and each remission line becomes a ProductoVenta with idProducto as
            // text.
            return new Documento
            {
                elemento = TipoElemento.REMISION, idElemento = remision.idRemision, idSucursal = 100010, sucursalElemento = 100010,
                consecutivoElemento = remision.consecutivo, fechaElemento = remision.fechaCreacion, monto = remision.total,
                elementoPagado = remision.estatus == EstatusVentas.PAGADO, elementoCancelado = remision.estatus == EstatusVentas.CANCELADO,
                datosFiscales = datosFiscales, formaPago = "01", metodoPago = "PUE", usoCfdi = "G03", regimenFiscal = "612", moneda = 1,
                observaciones = "REMISION " + remision.consecutivo,
                productos = remision.productosRemision.Select(p => new ProductoVenta
                {
                    idProducto = p.idProducto.ToString(), codigoInterno = p.codigoInterno, descripcion = p.descripcion, cantidadVenta = p.cantidad, precioVenta = p.precio
                }).ToList()
            };
        }

        private static T documentoRegistrado<T>(string columna, long idRemision)
        {
            // The column text is pasted into the SQL, so callers can pass an expression such as
            // "timbrado and documentosGenerados"; only the idRemision is a parameter.
            return BaseDatos.valor<T>("select " + columna + " from contpaqi_documento where elemento=0 and idElemento=@idRemision", new { idRemision });
        }

        /// <summary>
        /// Remisión pagada facturada: su documento timbrado y con sus formatos.
        /// </summary>
        private Documento facturada(out Remision remision)
        {
            // The success assertion means every caller starts from a stamped document with folio 1
            // and its XML and PDF already in the company folder.
            remision = remisionPagada();
            Documento factura = documento(remision, datosFiscales("XAXX010101000", "PUBLICO EN GENERAL"));
            Assert.Equal(1, servicio().GenerarDocumento(factura).Exito);
            return factura;
        }

        [Fact]
        public void validarConexionAbreYCierraElSdkYLaEmpresa()
        {
            // Each bracketed step ends empty after the arrow when it succeeds, so this exact
            // string means all four steps passed.
            Assert.Equal("[Abrir SKD --> ] - [Abrir EMPRESA --> ] - [Cerrar Empresa EMPRESA --> ] - [Cerrar SKD --> ] - ", servicio().ValidarConexion().Mensage);
            // A sistema with no configuration row stops before touching the SDK.
            Assert.Equal("Los datos de configuración no se han cargado", new FacturaService { sistema = "SIN CONFIGURAR", idSucursal = 100010 }.ValidarConexion().Mensage);
        }

        [Fact]
        public void validarConexionConLaRutaDeLaEmpresaEquivocadaLoDice()
        {
            // A non-recursive delete is enough because the folder is still empty; carpeta itself
            // survives, so Dispose still works.
            Directory.Delete(ruta("empresa"));
            Assert.Contains("[Abrir EMPRESA --> Error al abrir la Empresa La ruta de la empresa no existe]", servicio().ValidarConexion().Mensage);
        }

        [Fact]
        public void guardarProductoDaDeAltaYLuegoEdita()
        {
            FacturaService facturaService = servicio();
            Respuesta alta = facturaService.GuardarProducto(producto("VAR38", "VARILLA 3/8"));
            // Same code twice: the first call creates the product and the second edits it, and
            // both report Exito 1.
            Respuesta edicion = facturaService.GuardarProducto(producto("VAR38", "VARILLA CORRUGADA 3/8"));

            Assert.Equal(new[] { 1, 1 }, new[] { alta.Exito, edicion.Exito });
            Assert.Equal("El producto se registró de manera correcta", edicion.Mensage);
            // buscarProducto needs the SDK and company open; it returns the stored description, or
            // "" for an unknown code as at the next-but-one line.
            Assert.True(facturaService.abrirSdkEmpresa(configuracion()));
            Assert.Equal("VARILLA CORRUGADA 3/8", facturaService.buscarProducto("VAR38"));
            Assert.Equal("", facturaService.buscarProducto("NOEXISTE"));
            Assert.True(facturaService.cerrarSdkEmpresa());
        }

        [Fact]
        public void guardarClienteDaDeAltaElClienteYSuDomicilio()
        {
            FacturaService facturaService = servicio();
            Cliente cliente = new Cliente { datosFiscales = datosFiscales("GOMA800101AB1", "MATERIALES GOMEZ") };
            Assert.Equal(1, facturaService.GuardarCliente(cliente).Exito);
            // Saving again with a changed name goes through the edit path and still reports the
            // registered message.
            cliente.datosFiscales.nombreRazonSocial = "MATERIALES GOMEZ SA";
            Assert.Equal("El cliente se registró de manera correcta", facturaService.GuardarCliente(cliente).Mensage);

            Assert.True(facturaService.abrirSdkEmpresa(configuracion()));
            // The SDK search functions return 0 when found; the client code is the idDatosFiscales
            // as text, and address type 0 is searched for it.
            Assert.Equal(0, ComercialSdk.fBuscaCteProv(cliente.datosFiscales.idDatosFiscales.ToString()));
            Assert.Equal(0, ComercialSdk.fBuscaDireccionCteProv(cliente.datosFiscales.idDatosFiscales.ToString(), 0));
            Assert.True(facturaService.cerrarSdkEmpresa());
        }

        [Fact]
        public void generarDocumentoTimbraLaRemisionPagadaYEntregaSuXmlYPdf()
        {
            Remision remision = remisionPagada();
            Documento factura = documento(remision, datosFiscales("XAXX010101000", "PUBLICO EN GENERAL"));
            // The generic name replaces the fiscal name in the XML (Nombre) while the RFC stays,
            // as the next assertions show.
            factura.razonSocialGenerica = "OBRA CALLE JUAREZ";

            Respuesta respuesta = servicio().GenerarDocumento(factura);

            Assert.Equal("Documento generado correctamente", respuesta.Mensage);
            Assert.Equal(1, respuesta.Exito);
            // Folio 1 comes from the folio row starting at 0, and it is both set on the Documento
            // and stored in contpaqi_documento.
            Assert.Equal(new[] { 1, 1 }, new[] { factura.folio, documentoRegistrado<int>("folio", remision.idRemision) });
            Assert.True(documentoRegistrado<bool>("timbrado and documentosGenerados", remision.idRemision));
            Assert.Equal(factura.idDocumento, documentoRegistrado<int>("idDocumento", remision.idRemision));
            Assert.Equal("OBRA CALLE JUAREZ", documentoRegistrado<string>("razonSocialGenerica", remision.idRemision));
            string xml = File.ReadAllText(archivo(1, ".xml"));
            Assert.Contains("Rfc=\"XAXX010101000\" Nombre=\"OBRA CALLE JUAREZ\"", xml);
            Assert.Contains("Total=\"450.00\"", xml);
            // The totals read back for serie and folio "1" must match the remission: 2 lines
            // summing 450 and a document total of 450.
            ValidacionFacturaMontosDTO contpaqi = new ReporteSqlModelo().validacionTotales(serie, "1", 100010);
            Assert.Equal((2, 450.0, 450.0), (contpaqi.cuantosProductos, contpaqi.totalMovimientos, contpaqi.totalDocumento));
            // The PDF is read as text only to check its header.
            Assert.StartsWith("%PDF", File.ReadAllText(archivo(1, ".pdf")));
            Assert.Contains("Emitiendo el documento", estatus);
        }

        [Fact]
        public void generarDocumentoRechazaLaRemisionCanceladaNoPagadaConDevolucionOSinFolio()
        {
            Remision remision = remisionPagada();
            Documento factura = documento(remision, datosFiscales("GOMA800101AB1", "MATERIALES GOMEZ"));

            // Each flag is set, checked and reset in turn so the next check can be reached with
            // only one condition failing.
            factura.elementoCancelado = true;
            Assert.Equal("Elemento Cancelado, no se puede continuar", servicio().GenerarDocumento(factura).Mensage);
            factura.elementoCancelado = false;
            factura.elementoPagado = false;
            Assert.Equal("Elemento no pagado, no se puede continuar", servicio().GenerarDocumento(factura).Mensage);
            factura.elementoPagado = true;

            // Without its folio row the serie cannot get a folio.
            BaseDatos.valor<int>("delete from contpaqi_folio where serie=@serie", new { serie });
            Assert.Equal("No se pudo obtener la serie o el folio para el comprobante", servicio().GenerarDocumento(factura).Mensage);

            // The folio row is still missing here, yet the return-related message wins, so the
            // devolución check happens before the folio lookup.
            BaseDatos.valor<int>("insert into devolucion (elemento, idElemento) values (@elemento, @idRemision)", new { elemento = ElementoDevolucion.REMISION, remision.idRemision });
            Respuesta conDevolucion = servicio().GenerarDocumento(factura);
            Assert.Equal("La remisión tiene una devolución, no se puede continuar con la generación del comprobante Fiscal.", conDevolucion.Mensage);
            Assert.Equal(0, conDevolucion.Exito);
            // None of the rejected attempts leaves a contpaqi_documento row for the remission.
            Assert.Equal(0, BaseDatos.valor<int>("select count(0) from contpaqi_documento where elemento=0 and idElemento=@idRemision", new { remision.idRemision }));
        }

        [Fact]
        public void generarDocumentoRechazaProductosQueNoEstanEnContpaqiYReemplazaElDocumentoNoTimbrado()
        {
            Remision remision = remisionPagada();
            Documento factura = documento(remision, datosFiscales("GOMA800101AB1", "MATERIALES GOMEZ"));
            // Includes the random serie so the code cannot exist in the company from an earlier
            // run.
            string adoquin = "ADOQ" + serie;

            // With productosValidar set only the listed codes are checked: "TAB" exists and only
            // the missing one is reported, with Exito 2 and the shown layout.
            factura.productosValidar = new List<string> { "TAB", adoquin };
            Respuesta faltantes = servicio().GenerarDocumento(factura);
            Assert.Equal(2, faltantes.Exito);
            Assert.Equal("=>Productos no existentes.\n   =>" + adoquin + ".\n", faltantes.Mensage);
            factura.productosValidar = null;

            // Adding a line of 5 at 10 raises the document by 50, so monto is raised too, from 450
            // to 500.
            factura.productos = factura.productos.Append(new ProductoVenta { codigoInterno = adoquin, descripcion = "ADOQUIN", cantidadVenta = 5, precioVenta = 10 }).ToList();
            factura.monto += 50;
            Respuesta sinProducto = servicio().GenerarDocumento(factura);
            Assert.Equal("008 - [PROD " + adoquin + "] - El producto no existe", sinProducto.Mensage);
            // The document row is registered before the SDK rejects the product, so idDocumento is
            // already set after the failure.
            Assert.True(factura.idDocumento > 0);
            factura.mensaje = sinProducto.Mensage;
            // Stores the SDK error on the registered row, read back from the database just below.
            servicio().actualizarMensajeDocumentoContpaqi(factura);
            Assert.Equal(sinProducto.Mensage, documentoRegistrado<string>("mensaje", remision.idRemision));

            Assert.Equal(1, servicio().GuardarProducto(producto(adoquin, "ADOQUIN")).Exito);
            // With the product now registered the same Documento stamps, and the earlier unstamped
            // document is deleted and replaced, as the status text shows.
            Assert.Equal(1, servicio().GenerarDocumento(factura).Exito);
            Assert.Contains("Eliminando documento para reemplazar", estatus);

            // Once stamped, generating again is refused with Exito 2 rather than creating a second
            // invoice.
            Respuesta timbrado = servicio().GenerarDocumento(factura);
            Assert.Equal(2, timbrado.Exito);
            Assert.Equal("El elemento ya se encuentra timbrado, no es posible continuar.", timbrado.Mensage);
        }

        [Fact]
        public void generarFormatosDelDocumentoTimbradoSoloAlRegenerar()
        {
            Documento factura = facturada(out Remision remision);
            // Deleting the XML alone does not reset the stored documentosGenerados flag, so
            // without regenerar the service still refuses.
            File.Delete(archivo(1, ".xml"));

            Assert.Equal("El elemento ya tiene los formatos generados, no es posible continuar.", servicio().GenerarFormatos(factura, false).Mensage);
            Assert.Equal("Formatos generados correctamente", servicio().GenerarFormatos(factura, true).Mensage);
            Assert.True(File.Exists(archivo(1, ".xml")));

            Documento sinTimbrar = documento(remision, factura.datosFiscales);
            // Switching the element to TICKET points at an element with no stamped document, which
            // yields the not-stamped message.
            sinTimbrar.elemento = TipoElemento.TICKET;
            Assert.Equal("El elemento no encuentra timbrado, no es posible continuar.", servicio().GenerarFormatos(sinTimbrar, false).Mensage);
        }

        [Fact]
        public void generarFormatosControlFacturaRegeneraLosArchivos()
        {
            Documento factura = facturada(out _);
            // Only the PDF is removed; passing true lets the files be rebuilt.
            File.Delete(archivo(1, ".pdf"));

            Respuesta respuesta = servicio().GenerarFormatosControlFactura(factura, true);

            Assert.Equal(1, respuesta.Exito);
            Assert.True(File.Exists(archivo(1, ".pdf")));
        }

        [Fact]
        public void cancelarDocumentoCancelaLaFacturaTimbradaYRechazaElFolioInexistente()
        {
            Documento factura = facturada(out _);

            Respuesta respuesta = servicio().CancelarDocumento(factura);

            Assert.Equal((1, "Documento cancelado correctamente"), (respuesta.Exito, respuesta.Mensage));
            // Regenerating after the cancellation rebuilds the PDF, which now carries the
            // CANCELADA mark.
            Assert.Equal("Formatos generados correctamente", servicio().GenerarFormatos(factura, true).Mensage);
            Assert.Contains("CANCELADA", File.ReadAllText(archivo(1, ".pdf")));
            // Folio 99 was never issued for this serie, so the SDK reports the document as missing
            // and Exito is 0.
            factura.folio = 99;
            Respuesta inexistente = servicio().CancelarDocumento(factura);
            Assert.Equal((0, "041 - Error al cancelar el documento - El documento no existe"), (inexistente.Exito, inexistente.Mensage));
        }

        [Fact]
        public void listarEmpresasYConceptosDeFactura()
        {
            FacturaService facturaService = servicio();
            // A second company folder so that listarEmpresas returns more than one entry; each
            // open returns "" on success.
            Directory.CreateDirectory(ruta("sucursal"));
            Assert.Equal("", facturaService.abrirSDK(configuracion()));
            Assert.Equal("", facturaService.abrirEmpresa(ruta("empresa")));
            Assert.Equal("", facturaService.abrirEmpresa(ruta("sucursal")));

            List<CatalogoEmpresasContpaq> empresas = facturaService.listarEmpresas();
            List<CatalogoConceptosContpaq> conceptos = facturaService.listaConceptos();
            Assert.True(facturaService.cerrarSdkEmpresa());

            Assert.Equal("sucursal", empresas.Single(e => e.ruta == ruta("sucursal")).empresa);
            // Company ids are numbered consecutively from 1 in list order.
            Assert.Equal(Enumerable.Range(1, empresas.Count), empresas.Select(e => e.idEmpresa));
            // The configured concept is the only one listed.
            Assert.Equal("FACTURA", conceptos.Single().codigoConcepto);
        }

        /// <summary>
        /// Builds a one-section control for a given folio; the section lines are 10 at 5 and 2 at
        /// 200, matching monto 450, while the Documento itself carries no products.
        /// </summary>
        private ControlFactura controlFactura(ProcesoControlFactura proceso, int folio, DatosFiscales datosFiscales)
        {
            Documento factura = new Documento
            {
                serie = serie, folio = folio, monto = 450, datosFiscales = datosFiscales, idSucursal = 100010,
                formaPago = "03", metodoPago = "PUE", usoCfdi = "G03", regimenFiscal = "601", productos = new List<ProductoVenta>()
            };
            return new ControlFactura
            {
                proceso = proceso,
                secciones = new List<SeccionFactura>
                {
                    new SeccionFactura
                    {
                        serie = serie, folio = folio.ToString(), documento = factura,
                        productos = new List<ProductoSeccionFactura>
                        {
                            new ProductoSeccionFactura { codigoInterno = "TAB", descripcion = "TABIQUE ROJO", cantidad = 10, precio = 5 },
                            new ProductoSeccionFactura { codigoInterno = "CEM", descripcion = "CEMENTO GRIS", cantidad = 2, precio = 200 }
                        }
                    }
                }
            };
        }

        [Fact]
        public void facturarControlFacturaTimbraCadaSeccionYDejaSusArchivos()
        {
            FacturaService facturaService = servicio();
            facturaService.GuardarProducto(producto("TAB", "TABIQUE ROJO"));
            facturaService.GuardarProducto(producto("CEM", "CEMENTO GRIS"));
            // Folio 7 is given by the section itself, not taken from the folio row.
            ControlFactura control = controlFactura(ProcesoControlFactura.Timbrado, 7, datosFiscales("GOMA800101AB1", "MATERIALES GOMEZ"));

            Respuesta respuesta = facturaService.facturarControlFactura(control);

            Assert.Equal("Proceso terminado correctamente", respuesta.Mensage);
            SeccionFactura seccion = control.secciones.Single();
            Assert.True(seccion.exito && seccion.documento.timbrado && seccion.documento.documentosGenerados);
            // The section's XmlBase64 holds exactly the bytes of the XML written to the company
            // folder.
            Assert.Equal(File.ReadAllBytes(archivo(7, ".xml")), Convert.FromBase64String(seccion.XmlBase64));
            // Path.Combine keeps a rooted second argument as is, as a UNC path is on Windows;
            // elsewhere the backslashes are plain name characters and the file sits inside the sdk
            // folder.
            Assert.True(File.Exists(Path.Combine(ruta("sdk"), "\\\\fileserver.example\\premium\\cfdiPV\\" + serie + "7.pdf")));
            Assert.Equal("Proceso terminado", estatus.Last());

            // A Generacion_PDF_XML run for the same folio only rebuilds the formats and returns
            // the same PDF as the stamping run.
            ControlFactura formatos = controlFactura(ProcesoControlFactura.Generacion_PDF_XML, 7, control.secciones[0].documento.datosFiscales);
            Assert.Equal(1, facturaService.facturarControlFactura(formatos).Exito);
            Assert.Equal(seccion.PdfBase64, formatos.secciones[0].PdfBase64);
        }

        [Fact]
        public void facturarControlFacturaInformaElResultadoDeCadaSeccion()
        {
            FacturaService facturaService = servicio();
            facturaService.GuardarProducto(producto("TAB", "TABIQUE ROJO"));
            facturaService.GuardarProducto(producto("CEM", "CEMENTO GRIS"));
            DatosFiscales datos = datosFiscales("GOMA800101AB1", "MATERIALES GOMEZ");
            ControlFactura control = controlFactura(ProcesoControlFactura.Timbrado, 8, datos);
            // Only section 8's second line gets a code unknown to the SDK; section 9 is an
            // untouched copy.
            control.secciones[0].productos[1].codigoInterno = "ADOQ" + serie;
            control.secciones.Add(controlFactura(ProcesoControlFactura.Timbrado, 9, datos).secciones[0]);
            control.omitirMensajes = true;

            Respuesta respuesta = facturaService.facturarControlFactura(control);

            // One failing section makes the overall Exito 0, yet the other section is still
            // stamped, so sections are processed independently and each gets its own exito and
            // mensaje.
            Assert.Equal(0, respuesta.Exito);
            Assert.Equal((false, "008 - [PROD ADOQ" + serie + "] - El producto no existe"), (control.secciones[0].exito, control.secciones[0].mensaje));
            Assert.Equal((true, true, "Generación correcta"), (control.secciones[1].exito, control.secciones[1].documento.timbrado, control.secciones[1].mensaje));
        }

        [Fact]
        public void guardarDatosFiscalesControlFacturaConLaConfiguracionDelControl()
        {
            FacturaService facturaService = servicio();
            Directory.CreateDirectory(ruta("sucursal"));
            ControlFactura control = new ControlFactura { configuracion = configuracion(), datosFiscales = datosFiscales("LOPE750505XY2", "ANA LOPEZ") };
            // The control's configuration points at the second company folder, so the client must
            // be created there, not in the tests' own company.
            control.configuracion.SdkRutaEmpresa = ruta("sucursal");

            Respuesta respuesta = facturaService.GuardarDatosFiscalesControlFactura(control);

            Assert.Equal(1, respuesta.Exito);
            // The response's Data is the same control object, with idDatosFiscales filled in.
            Assert.Same(control, respuesta.Data);
            string codigo = control.datosFiscales.idDatosFiscales.ToString();
            Assert.True(facturaService.abrirSdkEmpresa(control.configuracion));
            Assert.Equal(0, ComercialSdk.fBuscaDireccionCteProv(codigo, 0));
            // Reopening the tests' own company: the client is not found there (non-zero), which
            // shows the save used the control's configuration.
            Assert.Equal("", facturaService.abrirEmpresa(configuracion()));
            Assert.NotEqual(0, ComercialSdk.fBuscaCteProv(codigo));
            Assert.True(facturaService.cerrarSdkEmpresa());
        }

        [Fact]
        public void guardarSeccionFacturaConSusProductosYActualizarla()
        {
            SeccionFactura seccion = new SeccionFactura
            {
                elemento = TipoElemento.REMISION, idElemento = 4242, numeroSeccion = 1, serie = serie, folio = "3", monto = 50,
                productos = new List<ProductoSeccionFactura> { new ProductoSeccionFactura { idProducto = 1, cantidad = 10, precio = 5, total = 50, numeroSeccion = 1 } }
            };
            // The first save inserts and assigns idSeccionFactura on the object.
            Assert.True(servicio().guardarSeccionFactura(seccion).idSeccionFactura > 0);

            seccion.monto = 450;
            seccion.productos.Add(new ProductoSeccionFactura { idProducto = 2, cantidad = 2, precio = 200, total = 400, numeroSeccion = 1 });
            // With the id already set the save updates, and the product lines end up stored once
            // each: their totals sum to 50 + 400 = 450, not 500.
            servicio().guardarSeccionFactura(seccion);

            Assert.Equal(450, BaseDatos.valor<double>("select monto from cfdi_seccion_factura where idSeccionFactura=@idSeccionFactura", seccion));
            Assert.Equal(450, BaseDatos.valor<double>("select sum(total) from cfdi_producto_seccion_factura where idSeccionFactura=@idSeccionFactura", seccion));
        }
    }

    /// <summary>
    /// Programaciones de facturas pedidas en el portal con el código de facturación de una remisión.
    /// </summary>
    public class FacturaPortalTests
    {
        /// <summary>
        /// One model per test instance, shared by the helper-free tests below.
        /// </summary>
        private readonly FacturaPortalModelo modelo = new FacturaPortalModelo();

        public FacturaPortalTests()
        {
            Sesion.iniciar();
        }

        private static PortalFacturas programacion(string codigoFacturacion)
        {
            // Inserts a pending row with estatus 0 and fixed amounts; only the billing code varies
            // between calls.
            long id = BaseDatos.valor<long>("insert into portal_facturas (codigoFacturacion, idDatosFiscales, idSucursal, total, comentarios, estatus, usuarioCreacion, fechaCreacion, " +
                "formaPago, regimenFiscal, usoCfdi, tipoElemento, contacto) values (@codigoFacturacion, 1, 100010, 450, '', 0, 'PORTAL', now(), '01', '612', 'G03', 0, 'compras@example.com'); " +
                "select LAST_INSERT_ID();", new { codigoFacturacion });
            // Read back through the model so the returned object has the fields the model fills;
            // ids are compared as text.
            return new FacturaPortalModelo().buscarProgramacion(100010, EstatusCfdi.PENDIENTE).Single(p => p.idFacturaPortal == id.ToString());
        }

        [Fact]
        public void guardarProgramacionLeAsignaSerieYFolio()
        {
            string serie = "P" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            // The folio row starts at 20, so guardarProgramacion must assign 21.
            BaseDatos.valor<int>("insert into contpaqi_folio (idSucursal, serie, idEmpresaContpaq, codigoConcepto, folio) values (100010, @serie, 1, 'FACTURA', 20)", new { serie });
            PortalFacturas pendiente = programacion("R10-PORTAL-" + serie);
            ConfiguracionContpaqi configuracion = new ConfiguracionContpaqi { idSucursal = 100010, serie = serie, idEmpresaContpaq = 1, codigoConcepto = "FACTURA" };

            modelo.guardarProgramacion(new List<PortalFacturas> { pendiente }, configuracion);

            // Programming moves the row from PENDIENTE to PROGRAMADO, and TODAS still lists it.
            Assert.DoesNotContain(modelo.buscarProgramacion(100010, EstatusCfdi.PENDIENTE), p => p.idFacturaPortal == pendiente.idFacturaPortal);
            PortalFacturas programada = modelo.buscarProgramacion(100010, EstatusCfdi.PROGRAMADO).Single(p => p.idFacturaPortal == pendiente.idFacturaPortal);
            Assert.Equal((serie, 21), (programada.serie, programada.folio));
            Assert.Contains(modelo.buscarProgramacion(100010, EstatusCfdi.TODAS), p => p.idFacturaPortal == pendiente.idFacturaPortal);
        }

        [Fact]
        public void procesarInformacionElementoGuardaLosProductosDeLaRemision()
        {
            long tabique = Ventas.producto("TAB", 100);
            Remision remision = Ventas.remision(2, Ventas.cliente("LUIS"), (tabique, 10, 5));
            RemisionDTO guardada = new RemisionModelo().guardar(remision);
            // The second programming uses a code no remission has, to check that unmatched rows
            // are left alone.
            PortalFacturas deRemision = programacion(remision.codigoFactura.codigoFacturacion);
            PortalFacturas sinElemento = programacion("NO-EXISTE-" + Guid.NewGuid().ToString("N"));

            modelo.procesarInformacionElemento(new List<PortalFacturas> { deRemision, sinElemento });

            // The matched programming becomes Procesado and takes the remission id; the unmatched
            // one stays PENDIENTE.
            Assert.Equal((EstatusCfdi.Procesado, guardada.idRemision), (deRemision.estatus, deRemision.idElemento));
            Assert.Equal(EstatusCfdi.PENDIENTE, sinElemento.estatus);
            ProductoContpaqi producto = modelo.productosProgramacion(deRemision).Single();
            // The single remission line is stored with code, units, price and product id: 10 at 5
            // for "TAB".
            Assert.Equal(("TAB", 10.0, 5.0, tabique), (producto.codigoProducto, producto.unidades, producto.precio, producto.idProducto));
            // The remission's consecutivo is also written to the portal row.
            Assert.Equal(guardada.consecutivo, BaseDatos.valor<int>("select consecutivoElemento from portal_facturas where idFacturaPortal=@idFacturaPortal", deRemision));
        }

        [Fact]
        public void actualizarComentariosCuentaElIntentoYSoloAlTimbrarCambiaElEstatus()
        {
            PortalFacturas pendiente = programacion("R10-COMENTARIO-" + Guid.NewGuid().ToString("N"));
            pendiente.comentarios = "Sin conexión con Contpaqi";
            // A save that keeps the pending status only records the comment and counts an attempt.
            Assert.True(modelo.actualizarComentarios(pendiente));
            pendiente.estatus = EstatusCfdi.TIMBRADO;
            pendiente.comentarios = "Timbrada";
            Assert.True(modelo.actualizarComentarios(pendiente));

            PortalFacturas timbrada = modelo.buscarProgramacion(100010, EstatusCfdi.TIMBRADO).Single(p => p.idFacturaPortal == pendiente.idFacturaPortal);
            // Two saves give 2 attempts, and only the save with TIMBRADO moves the row into the
            // stamped list with the latest comment.
            Assert.Equal(("Timbrada", 2), (timbrada.comentarios, timbrada.intentos));
        }
    }
}
