/*
 * Uses the ComercialSdk native library to register products and clients, to create, stamp, cancel
 * and export invoice documents, and to list companies and concepts, while the model classes keep
 * local records in step. Most public operations follow one pattern. inicializar loads the
 * configuration, and iniciarProceso switches the working directory and opens the SDK session and
 * company. A private worker then issues the SDK calls and returns an empty string on success or a
 * coded message. Finally, terminarProceso and a finally block unlock, close and restore the
 * directory. Open/closed state lives in two static flags shared by all instances, the last SDK
 * return code lives in SdkResultado, and progress text goes to the optional opener.
 */
using Common.Catalogs;
using Common.Contpaqi;
using Common.Contracts;
using Common.Entities;
using Common.Objetos;
using Common.Response;
using Common.Utils;
using Common.ValueObjects;
using Common.Views;
using ContpaqiSdkComercial;
using Domain.Models;
using Domain.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Domain.Service
{
    public class FacturaService :  IFacturaService, IOpenerFacturas
    {
        /// <summary>
        /// Last return code from a ComercialSdk call; zero means success everywhere in this class.
        /// Each step overwrites it, so a check only reflects the call right before it, and errorSDK
        /// turns it into text.
        /// </summary>
        private int SdkResultado;
        /// <summary>
        /// Static, so both flags are shared by every FacturaService in the process, and
        /// terminarProceso on one instance closes a session another opened. They become true only
        /// after the open call returns 0 and false only after the close call returns without
        /// throwing.
        /// </summary>
        private static bool sdkAbierto = false;
        private static bool empresaAbierta = false;
        /// <summary>
        /// Loaded by inicializar at the start of each public operation, and in the control-factura
        /// methods replaced by a received configuration; every SDK path, credential, concept code,
        /// series and emitter password used below is read from it.
        /// </summary>
        private ConfiguracionContpaqi configuracion;

        /// <summary>
        /// The working directory is process-wide, so switching it here affects every thread until
        /// LibPath is set back, which the public operations do in their finally blocks and
        /// cerrarSDK does after ending the session.
        /// </summary>
        [DllImport("KERNEL32", EntryPoint = "SetCurrentDirectory")]
        //Nos permite cambiar el path, hay veces que por algun motivo se brinca directamente a la carpeta de sistema
        //en un sistema operativo de 64 bits es C:\Windows\SysWOW64 y no C:\Windows\System32 y como de costumbre microsoft
        //siempre regresandonos a la carpeta anterior, nos otorga la facilidad de dandole el path de la librería cambiar el
        //path dentro de la memoria del proyecto, eso hasta que termine el proyecto o que se desllame el metodo
        public static extern int SetCurrentDirectory(string pPtrDirActual);

        public string sistema { get; set; }
        public long idSucursal { get; set; }
        /// <summary>
        /// Optional receiver of progress text; when it is null cambiarTextoEstatus does nothing, so
        /// the service also runs without any form attached.
        /// </summary>
        public IOpenerFacturas opener { get; set; }
        /// <summary>
        /// Working directory captured at construction; public operations switch to
        /// configuracion.SdkRutaEjecutables for the SDK and set this back afterwards.
        /// </summary>
        private string LibPath = "";
        
        /// <summary>
        /// Reads the SDK configuration and records each document's registration, stamp and file
        /// generation in the local store; several steps below stop when one of its calls returns
        /// null.
        /// </summary>
        readonly CFDIComprobanteModelo cFDIComprobanteModelo = new CFDIComprobanteModelo();
        readonly ClienteModelo clienteModelo = new ClienteModelo();

        /// <summary>
        /// Supplies validarProductosExistentes and validacionTotales, the checks against stored
        /// data that run before a document is stamped.
        /// </summary>
        readonly ReporteSqlModelo reporteSqlModelo = new ReporteSqlModelo();
        AuditoriaModelo auditoriaModelo = new AuditoriaModelo();

        /// <summary>
        /// Reads the current directory when the service is built, so it must be created before
        /// anything switches to the SDK folder, or LibPath would point there and the restore steps
        /// would leave the process in that folder.
        /// </summary>
        public FacturaService()
        {
            LibPath = System.IO.Directory.GetCurrentDirectory();
        }
        /// <summary>
        /// Looks up the configuration by sistema, this machine's name and idSucursal, so those
        /// properties must be set before any public operation runs. Any exception leaves
        /// configuracion null, which iniciarProceso and ValidarConexion report as configuration not
        /// loaded instead of throwing.
        /// </summary>
        private void inicializar()
        {
            try
            {
                configuracion = cFDIComprobanteModelo.obtenerConfiguracionContpaqi(sistema, Environment.MachineName, idSucursal);
            }
            catch
            {
                configuracion = null;
            }
        }
        /// <summary>
        /// Opens and closes the SDK and company once to test the settings. Each step's text goes
        /// after its arrow and is empty on success, so a clean run has nothing after any arrow. The
        /// close steps run even when an open step failed, and Exito is never set, so callers must
        /// read the text.
        /// </summary>
        public Respuesta ValidarConexion()
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                if (configuracion == null)
                {
                    respuesta.Mensage = "Los datos de configuración no se han cargado";
                    return respuesta;
                }
                // The SDK's native files are loaded from its own folder, so the directory must be
                // switched before the first ComercialSdk call.
                SetCurrentDirectory(configuracion.SdkRutaEjecutables);
                respuesta.Mensage += "[Abrir SKD --> " + abrirSDK() + "] - ";
                respuesta.Mensage += "[Abrir EMPRESA --> " + abrirEmpresa() + "] - ";
                respuesta.Mensage += "[Cerrar Empresa EMPRESA --> " + cerrarEmpresa() + "] - ";
                respuesta.Mensage += "[Cerrar SKD --> " + cerrarSDK() + "] - ";
            }
            catch (Exception e)
            {
                // Exception text, inner exception, SDK path and stack trace are appended after
                // whatever step messages were already gathered.
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                // Runs on every exit path; cerrarSDK already restores LibPath when it succeeds, so
                // setting it again here covers failures before that point.
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            return respuesta;
        }
        /// <summary>
        /// Needs an open SDK and company. Returns the name read from CNOMBREPRODUCTO into a
        /// 255-character buffer, or an empty string when the search result is nonzero, so an
        /// unknown code and a blank name both give ''.
        /// </summary>
        public string buscarProducto(string codigo)
        {
            string cCodigoProducto = codigo;
            StringBuilder vDato = new StringBuilder(255);

            SdkResultado = ComercialSdk.fBuscaProducto(cCodigoProducto);
            if (SdkResultado != 0)
            {
                return "";
            }
            ComercialSdk.fLeeDatoProducto("CNOMBREPRODUCTO", vDato, 255);

            return vDato.ToString();
        }
        /// <summary>
        /// Starts the SDK session with the configured user and password and selects the configured
        /// system name; only the fSetNombrePAQ result is checked. The flag is cleared first so that
        /// a failed attempt leaves sdkAbierto false and terminarProceso will not try to end a
        /// session that never opened.
        /// </summary>
        public string abrirSDK()
        {
            sdkAbierto = false;
            ComercialSdk.fInicioSesionSDK(configuracion.SdkUsuario, configuracion.SdkClave);
            SdkResultado = ComercialSdk.fSetNombrePAQ(configuracion.SdkSistema);

            if (SdkResultado != 0)
            {
                return "Error al abrir el SDK " + errorSDK(SdkResultado);
            }
            sdkAbierto = true;
            return "";
        }
        /// <summary>
        /// Builds the text shown for an SDK code: the buffer starts with the number and, for
        /// nonzero codes, is handed to fError with its 512-character size. For a zero code,
        /// errorSDK(0) returns just '0'.
        /// </summary>
        private string errorSDK(int SdkError)
        {
            StringBuilder vMsgError = new StringBuilder(512);
            vMsgError.Append(SdkError.ToString());
            if (SdkError != 0)
            {
                ComercialSdk.fError(SdkError, vMsgError, 512);
            }
            return vMsgError.ToString();
        }
        /// <summary>
        /// Opens the company at configuracion.SdkRutaEmpresa and needs abrirSDK to have succeeded
        /// first. empresaAbierta becomes true only on a zero result, which is what terminarProceso
        /// and cerrarEmpresa rely on.
        /// </summary>
        public string abrirEmpresa()
        {
            empresaAbierta = false;
            SdkResultado = ComercialSdk.fAbreEmpresa(configuracion.SdkRutaEmpresa);

            if (SdkResultado != 0)
            {
                return "Error al abrir la Empresa " + errorSDK(SdkResultado);
            }
            empresaAbierta = true;
            return "";
        }


        #region Productos
        /// <summary>
        /// Creates or updates one product in the SDK catalog. A failing open adds ' 0001-A', a
        /// failing close adds ' 0001-C', and a failing save keeps the worker's own code, so the
        /// text shows which stage stopped. Exito becomes 1 only after every stage succeeded,
        /// including the close.
        /// </summary>
        public Respuesta GuardarProducto(Producto producto)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    // iniciarProceso can fail after opening the SDK but before the company, so the
                    // close must still run here to clear whichever flag was set.
                    terminarProceso();
                    respuesta.Mensage = msj + " 0001-A";
                    return respuesta;
                }
                msj = guardadoProducto(producto);
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj;
                    terminarProceso();
                    return respuesta;
                }
                msj = terminarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0001-C";
                    return respuesta;
                }
                respuesta.Exito = 1;
                respuesta.Mensage = "El producto se registró de manera correcta";
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                // The message from desbloqueaDocumento is not read here, so a cleanup error on
                // this path does not change the response.
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            return respuesta;
        }
        /// <summary>
        /// Updates an existing product. The unit code is first resolved to its numeric CIDUNIDAD,
        /// because the product's CIDUNIDADBASE takes the id. Then the product is positioned, put in
        /// edit mode, given name, base unit and CCLAVESAT, and saved. Only the fGuardaProducto
        /// result decides success; the three set results are overwritten before any check.
        /// </summary>
        private string editarProducto(Producto producto)
        {
            string cCodigoProducto = producto.codigoInterno;
            string cNombreProducto = producto.descripcion;
            StringBuilder vId = new StringBuilder(255);
            int idUnidad = 0;

            //Buscamos la la unidad base
            SdkResultado = ComercialSdk.fBuscaUnidad(producto.unidad.unidad);
            if (SdkResultado != 0)
            {
                return "0005 - GP - Error al obtner la informacion de la unidad del producto " + errorSDK(SdkResultado);
            }
            //Obtenemos el id
            SdkResultado = ComercialSdk.fLeeDatoUnidad("CIDUNIDAD", vId, 255);
            if (SdkResultado != 0)
            {
                return "0006 - GP - Error al obtener el ID de la unidad " + errorSDK(SdkResultado);
            }
            // int.Parse throws on non-numeric text, and the exception reaches GuardarProducto's
            // catch. A parsed 0 is refused below; SdkResultado still holds the 0 from the read at
            // that point, so that message ends in '0'.
            idUnidad = int.Parse(vId.ToString());
            if (idUnidad == 0)
            {
                return "0007 - GP - Error al obtener el ID de la unidad (CERO) " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fBuscaProducto(cCodigoProducto);
            if (SdkResultado != 0)
            {
                return "0008 - GP - Error al buscar el producto " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fEditaProducto();
            if (SdkResultado != 0)
            {
                return "0009 - GP - Error al editar el producto " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fSetDatoProducto("CNOMBREPRODUCTO", cNombreProducto);
            SdkResultado = ComercialSdk.fSetDatoProducto("CIDUNIDADBASE", idUnidad.ToString());
            SdkResultado = ComercialSdk.fSetDatoProducto("CCLAVESAT", producto.codigoFiscal);
            SdkResultado = ComercialSdk.fGuardaProducto();
            if (SdkResultado != 0)
            {
                return "0010 - GP - Error al guardar el producto " + errorSDK(SdkResultado);
            }
            return "";
        }

        /// <summary>
        /// Inserts the product when the search by internal code fails, and otherwise hands off to
        /// editarProducto. A new product is stored with today's date as MM/dd/yyyy, the base unit
        /// given by code and fixed flags of 1. It is then reopened in edit mode so that CCLAVESAT
        /// can be written, because the insert does not fill that field here. Example: a code that
        /// is not found goes through alta, edit, CCLAVESAT and save; a code that is found takes the
        /// unit lookup path.
        /// </summary>
        private string guardadoProducto(Producto producto)
        {
            tProducto prod = new tProducto();

            int idProducto = 0;
            prod.cCodigoProducto = producto.codigoInterno;
            prod.cNombreProducto = producto.descripcion;
            prod.cCodigoUnidadBase = producto.unidad.unidad;
            prod.cControlExistencia = 1;
            prod.cTipoProducto = 1;
            prod.cFechaAltaProducto = DateTime.Today.ToString("MM/dd/yyyy");

            //buscamos el producto 
            SdkResultado = ComercialSdk.fBuscaProducto(prod.cCodigoProducto);
            if (SdkResultado != 0)
            {
                SdkResultado = ComercialSdk.fAltaProducto(ref idProducto, ref prod);
                if (SdkResultado != 0)
                {
                    return "0001 - GP - Error al dar de alta el producto " + errorSDK(SdkResultado);
                }
                SdkResultado = ComercialSdk.fEditaProducto();
                if (SdkResultado != 0)
                {
                    return "0002 - GP - Error al editar el producto " + errorSDK(SdkResultado);
                }
                SdkResultado = ComercialSdk.fSetDatoProducto("CCLAVESAT", producto.codigoFiscal);
                if (SdkResultado != 0)
                {
                    return "0003 - GP - Error al setear la clave sat al producto " + errorSDK(SdkResultado);
                }
                SdkResultado = ComercialSdk.fGuardaProducto();
                if (SdkResultado != 0)
                {
                    return "0004 - GP - Error al guardar el producto " + errorSDK(SdkResultado);
                }
            }
            else
            {
                return editarProducto(producto);
            }
            return "";
        }
        /// <summary>
        /// Closes in reverse order of opening: unlock any document, close the company, then end the
        /// SDK session. Each close is guarded by its flag, so a partial open closes only what
        /// succeeded. Failures are appended to the returned text instead of thrown, so an empty
        /// string means a clean close. The 500 ms pause runs on every call, including repeat calls
        /// from finally blocks.
        /// </summary>
        private string terminarProceso()
        {
            string msj = desbloqueaDocumento();
            if (empresaAbierta)
            {
                try
                {
                    ComercialSdk.fCierraEmpresa();
                    empresaAbierta = false;
                }
                catch
                {
                    msj += " - [Error al cerrar la Empresa]";
                }
            }
            if (sdkAbierto == true)
            {
                try
                {
                    ComercialSdk.fTerminaSDK();
                    sdkAbierto = false;
                }
                catch
                {
                    msj += " - [Error al cerrar el SDK]";
                }
            }
            Thread.Sleep(500);
            return msj;
        }


        /// <summary>
        /// Releases the document lock held by the SDK before closing and in the finally blocks; an
        /// exception becomes a short bracketed message, so cleanup never throws from here.
        /// </summary>
        public string desbloqueaDocumento()
        {
            string msj = "";
            try
            {
                ComercialSdk.fDesbloqueaDocumento();
            }
            catch
            {
                msj += " - [Error al desbloquear el Documento]";
            }
            return msj;
        }
        /// <summary>
        /// Opens the SDK and company from configuracion and returns an empty string only when both
        /// succeed. A failed SDK setup is recorded, but the company open is still attempted, so the
        /// result may carry both messages. Only an exception during login returns at once. Both
        /// flags follow the actual results, which lets terminarProceso close exactly what opened.
        /// </summary>
        private string iniciarProceso()
        {
            string msj = "";
            if (configuracion == null)
            {
                return "Los datos de configuración no se han cargado";
            }
            SetCurrentDirectory(configuracion.SdkRutaEjecutables);
            // Cleared before the attempt, so an exception during login leaves the SDK marked
            // closed.
            sdkAbierto = false;
            try
            {
                cambiarTextoEstatus("Iniciando sesión en el SDK", Color.MediumSeaGreen);
                ComercialSdk.fInicioSesionSDK(configuracion.SdkUsuario, configuracion.SdkClave);
                SdkResultado = ComercialSdk.fSetNombrePAQ(configuracion.SdkSistema);

                if (SdkResultado != 0)
                {
                    msj += "Error al abrir el SDK " + errorSDK(SdkResultado);
                }
            }
            catch (Exception e)
            {
                return "Error al iniciar sesión o al setear el sistema. " + e.Message;
            }
            // Set from the result rather than inside the if, so the flag is true only when
            // fSetNombrePAQ returned 0.
            sdkAbierto = SdkResultado == 0;
            cambiarTextoEstatus("Abriendo empresa " + Path.GetFileName(configuracion.SdkRutaEmpresa), Color.MediumSeaGreen);
            empresaAbierta = false;
            SdkResultado = ComercialSdk.fAbreEmpresa(configuracion.SdkRutaEmpresa);

            if (SdkResultado != 0)
            {
                msj += "Error al abrir la Empresa " + errorSDK(SdkResultado);
            }
            empresaAbierta = SdkResultado == 0;
            return msj;
        }
        #endregion

        #region Clientes    
        /// <summary>
        /// Uses the same stages and ' 0001-A' / ' 0001-C' suffixes as GuardarProducto, applied to
        /// the client held in cliente.datosFiscales.
        /// </summary>
        public Respuesta GuardarCliente(Cliente cliente)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    terminarProceso();
                    respuesta.Mensage = msj + " 0001-A";
                    return respuesta;
                }
                msj = guardadoCliente(cliente);
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj;
                    terminarProceso();
                    return respuesta;
                }
                msj = terminarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0001-C";
                    return respuesta;
                }
                respuesta.Exito = 1;
                respuesta.Mensage = "El cliente se registró de manera correcta";
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            return respuesta;
        }
        /// <summary>
        /// The SDK client code is idDatosFiscales as text, so fiscal data id 42 becomes code '42',
        /// and every other method finds the client again under that code. A new client is inserted
        /// with name, RFC, the fixed currency name and type 1, then passed to editaCliente with
        /// false. An existing client goes straight to editaCliente with true. The flag tells the
        /// address step whether it must create the address without looking first.
        /// </summary>
        private string guardadoCliente(Cliente cliente)
        {
            tCteProv cteprov = new tCteProv();
            int idCliente = 0;
            cteprov.cCodigoCliente = cliente.datosFiscales.idDatosFiscales.ToString();
            cteprov.cRazonSocial = cliente.datosFiscales.nombreRazonSocial;
            cteprov.cRFC = cliente.datosFiscales.rfc;
            cteprov.cNombreMoneda = "Peso Mexicano";
            cteprov.cTipoCliente = 1;

            SdkResultado = ComercialSdk.fBuscaCteProv(cteprov.cCodigoCliente);
            if (SdkResultado != 0)
            {
                //buscamos en caso de que no exista damos de alta, en caso de que exista editamos
                SdkResultado = ComercialSdk.fAltaCteProv(ref idCliente, ref cteprov);
                if (SdkResultado != 0)
                {
                    return "0001-G Error al guardar el Cliente " + errorSDK(SdkResultado);
                }
                return editaCliente(cliente, false);
            }
            else
            {
                return editaCliente(cliente, true);
            }
        }
        /// <summary>
        /// Searches the client by code so that fEditaCteProv acts on that record. It then writes
        /// name, RFC, regime, usoCfdi and three emails and saves them before handling the address.
        /// Only the fGuardaCteProv result is checked; the set results are overwritten.
        /// </summary>
        private string editaCliente(Cliente cliente, bool vieneDeEditar)
        {
            string cCodigoCliente = cliente.datosFiscales.idDatosFiscales.ToString();
            string cNombreCliente = cliente.datosFiscales.nombreRazonSocial;
            string cRFC = cliente.datosFiscales.rfc;

            SdkResultado = ComercialSdk.fBuscaCteProv(cCodigoCliente);

            if (SdkResultado != 0)
            {
                return "0006-G " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fEditaCteProv();
            if (SdkResultado != 0)
            {
                return "0007-G " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fSetDatoCteProv("CRAZONSOCIAL", cNombreCliente);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CRFC", cRFC);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CREGIMFISC", cliente.datosFiscales.regimenFiscal);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CUSOCFDI", cliente.datosFiscales.usoCfdi);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL1", cliente.datosFiscales.correo);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL2", cliente.datosFiscales.correo2);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL3", cliente.datosFiscales.correo3);
            SdkResultado = ComercialSdk.fGuardaCteProv();

            if (SdkResultado != 0)
            {
                return "0008-G " + errorSDK(SdkResultado);
            }
            string msj = guardarDomicilioFiscalCliente(cliente, vieneDeEditar);
            if (msj.Trim().Length > 0)
            {
                return msj;
            }
            return "";
        }
        /// <summary>
        /// Makes sure the client has an address of type 0 and fills it. A new client, or an
        /// existing one whose address search fails, gets a full address through fAltaDireccion. The
        /// address is then searched again and edited. Municipality and phone are always written,
        /// since the insert above does not fill them. The other fields are rewritten only for
        /// existing clients, because a fresh insert already set them.
        /// </summary>
        private string guardarDomicilioFiscalCliente(Cliente cliente, bool vieneDeEditar)
        {
            tDireccion direccion = new tDireccion();
            // Passed by ref to fAltaDireccion, which may write into it; the value is not read
            // afterwards.
            int idDIreccion = 1;

            SdkResultado = ComercialSdk.fBuscaCteProv(cliente.datosFiscales.idDatosFiscales.ToString());
            if (SdkResultado != 0)
            {
                return "0002-G " + errorSDK(SdkResultado);
            }

            bool todoBien = true;
            if (vieneDeEditar)//Vemos si existe la direccion y si no creamos una direccion con estos datos
            {
                SdkResultado = ComercialSdk.fBuscaDireccionCteProv(cliente.datosFiscales.idDatosFiscales.ToString(), 0);
                if (SdkResultado != 0)
                {
                    todoBien = false;
                }
            }
            if (!vieneDeEditar || todoBien == false)
            {
                direccion.cCodCteProv = cliente.datosFiscales.idDatosFiscales.ToString();
                direccion.cTipoCatalogo = 1;
                direccion.cTipoDireccion = 1;
                direccion.cPais = cliente.datosFiscales.pais.descripcion;/*pais*/
                direccion.cCodigoPostal = cliente.datosFiscales.codigoPostal;
                direccion.cEstado = cliente.datosFiscales.estado.descripcion;
                direccion.cCiudad = cliente.datosFiscales.ciudad.descripcion;
                direccion.cColonia = cliente.datosFiscales.colonia;
                direccion.cNombreCalle = cliente.datosFiscales.calle;
                direccion.cNumeroExterior = cliente.datosFiscales.numeroExterior;
                direccion.cNumeroInterior = cliente.datosFiscales.numeroInterior;
                direccion.cEmail = cliente.datosFiscales.correo;

                SdkResultado = ComercialSdk.fAltaDireccion(ref idDIreccion, ref direccion);
                if (SdkResultado != 0)
                {
                    return "0003-G " + errorSDK(SdkResultado);
                }
            }

            // Searched again after a possible insert so that fEditaDireccion acts on the type 0
            // address; a failure here means none exists even after the insert step.
            SdkResultado = ComercialSdk.fBuscaDireccionCteProv(cliente.datosFiscales.idDatosFiscales.ToString(), 0);
            if (SdkResultado != 0)
            {
                return "0004-G " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fEditaDireccion();
            if (SdkResultado != 0)
            {
                return "0001-5 " + errorSDK(SdkResultado);
            }

            ComercialSdk.fSetDatoDireccion("CMUNICIPIO", cliente.datosFiscales.municipio.descripcion);
            ComercialSdk.fSetDatoDireccion("CTELEFONO1", cliente.datosFiscales.telefono);
            // An existing client may carry an older address, so every field the insert would have
            // set is rewritten here; on this path CMUNICIPIO is written twice with the same value.
            if (vieneDeEditar)
            {
                ComercialSdk.fSetDatoDireccion("CESTADO", cliente.datosFiscales.estado.descripcion);
                ComercialSdk.fSetDatoDireccion("CCIUDAD", cliente.datosFiscales.ciudad.descripcion);
                ComercialSdk.fSetDatoDireccion("CMUNICIPIO", cliente.datosFiscales.municipio.descripcion);
                ComercialSdk.fSetDatoDireccion("CCOLONIA", cliente.datosFiscales.colonia);
                ComercialSdk.fSetDatoDireccion("CCODIGOPOSTAL", cliente.datosFiscales.codigoPostal);
                ComercialSdk.fSetDatoDireccion("CNOMBRECALLE", cliente.datosFiscales.calle);
                ComercialSdk.fSetDatoDireccion("CNUMEROEXTERIOR", cliente.datosFiscales.numeroExterior);
                ComercialSdk.fSetDatoDireccion("CNUMEROINTERIOR", cliente.datosFiscales.numeroInterior);
                ComercialSdk.fSetDatoDireccion("CEMAIL", cliente.datosFiscales.correo);
            }
            SdkResultado = ComercialSdk.fGuardaDireccion();
            if (SdkResultado != 0)
            {
                return "0006-G " + errorSDK(SdkResultado);
            }
            return "";
        }
        #endregion

        #region documento/factura
        /// <summary>
        /// Copies series, concept code, company id and voucher path from configuracion onto the
        /// document, then records it through registrarDocumentoContpaqi. The object the model
        /// returns replaces the input, and later steps read folio, timbrado and idDocumento from
        /// it. A null configuration, or a null from either model call, returns null. When the RFC
        /// is in the generic list and a generic name is filled in, that name is also stored through
        /// actualizarDatosGenericosContpaqi.
        /// </summary>
        private Documento obtenerSerieFolio(Documento documento)
        {
            if (configuracion == null)
            {
                return null;
            }
            documento.serie = configuracion.serie;
            documento.codigoConcepto = configuracion.codigoConcepto;
            documento.idEmpresaContpaq = configuracion.idEmpresaContpaq;

            documento.rutaDocumentos = configuracion.SdkRutaComprobantes;
            documento = cFDIComprobanteModelo.registrarDocumentoContpaqi(documento);
            if (documento == null)
            {
                return null;
            }

            if (Listas.rfcGenericos().Contains(documento.datosFiscales.rfc))
            {
                if (documento.razonSocialGenerica != null && documento.razonSocialGenerica.Trim().Length > 0)
                {
                    documento = cFDIComprobanteModelo.actualizarDatosGenericosContpaqi(documento);
                    if (documento == null)
                    {
                        return null;
                    }
                }
            }
            return documento;
        }
        /// <summary>
        /// Runs the checks that need no SDK first, in a fixed order: cancelled, unpaid, a returned
        /// remission or ticket, series and folio registration, an audit entry, already stamped,
        /// missing products, and soloGuardar. Only then does it open the SDK, make sure the client
        /// exists, delete an earlier unstamped copy, and build and stamp the document. Exito is 1
        /// on full success and 2 for the stamped, missing-product and save-only stops; other
        /// failures leave it unassigned.
        /// </summary>
        public Respuesta GenerarDocumento(Documento documento)
        {
            cambiarTextoEstatus("Inicializando SDK", Color.MediumSeaGreen);
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                cambiarTextoEstatus("Validando cancelación", Color.MediumSeaGreen);
                if (documento.elementoCancelado)
                {
                    respuesta.Mensage = "Elemento Cancelado, no se puede continuar";
                    return respuesta;
                }

                cambiarTextoEstatus("Validando pagos", Color.MediumSeaGreen);
                if(!documento.elementoPagado)
                {
                    respuesta.Mensage = "Elemento no pagado, no se puede continuar";
                    return respuesta;
                }

                //Validamos que no exista devolución
                cambiarTextoEstatus("Validando devolución", Color.MediumSeaGreen);
                // Only remissions and tickets are checked for a return; any other element type
                // passes straight on.
                if (documento.elemento==TipoElemento.REMISION)
                {
                    var existeDevolucion = new DevolucionModelo().existeDevolucion(ElementoDevolucion.REMISION, documento.idElemento);
                    if (existeDevolucion)
                    {
                        respuesta.Mensage = "La remisión tiene una devolución, no se puede continuar con la generación del comprobante Fiscal.";
                        return respuesta;
                    }
                }
                else if (documento.elemento == TipoElemento.TICKET)
                {
                    var existeDevolucion = new DevolucionModelo().existeDevolucion(ElementoDevolucion.TICKET, documento.idElemento);
                    if (existeDevolucion)
                    {
                        respuesta.Mensage = "El ticket tiene una devolución, no se puede continuar con la generación del comprobante Fiscal.";
                        return respuesta;
                    }
                }

                cambiarTextoEstatus("Obteniendo la serie y folio", Color.MediumSeaGreen);
                // From here on documento is the object returned by the model, not the caller's
                // instance, and it is what goes back in Data on the paths that set it.
                documento = obtenerSerieFolio(documento);
                if (documento == null)
                {
                    respuesta.Mensage = "No se pudo obtener la serie o el folio para el comprobante";
                    return respuesta;
                }
                
                // Written once the folio is known and before any stamping, so every attempt that
                // reaches this point is logged, including those stopped below.
                this.auditoriaModelo.guardar(null, $"FACTURAS - RFC:{documento.datosFiscales.rfc},SERIE:{documento.serie},FOLIO:{documento.folio},FORMA_PAGO:{documento.formaPago},METODO_PAGO:{documento.metodoPago},REGIMEN:{documento.regimenFiscal},USO:{documento.usoCfdi}", "");

                cambiarTextoEstatus("Validando timbre existente", Color.MediumSeaGreen);
                if (documento.timbrado == true)
                {
                    respuesta.Exito = 2;
                    respuesta.Mensage = "El elemento ya se encuentra timbrado, no es posible continuar.";
                    return respuesta;
                }
                //validar productos
                if (documento.productosValidar != null && documento.productosValidar.Count() > 0)
                {
                    cambiarTextoEstatus("Validando productos existentes", Color.MediumSeaGreen);
                    string faltantes = "";
                    // The model returns the product codes it cannot find, and they are joined with
                    // commas, so codes A1 and B2 give 'A1,B2'. A null result or an empty list
                    // leaves faltantes blank, and the check passes.
                    var productosNo = reporteSqlModelo.validarProductosExistentes(documento.productosValidar);
                    if (productosNo != null)
                    {
                        faltantes = String.Join(",", productosNo);
                    }
                    if (faltantes.Trim().Length > 0)
                    {
                        respuesta.Data = documento;
                        respuesta.Exito = 2;
                        respuesta.Mensage = "=>Productos no existentes.\n   =>" + faltantes + ".\n";
                        return respuesta;
                    }
                }
                // soloGuardar stops after registration and validation, so the document is recorded
                // locally without the SDK ever being opened.
                if (documento.soloGuardar == true)
                {
                    respuesta.Data = documento;
                    respuesta.Exito = 2;
                    respuesta.Mensage = "Guardado correctamente";
                    return respuesta;
                }
                cambiarTextoEstatus("Iniciando proceso", Color.MediumSeaGreen);
                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    terminarProceso();
                    respuesta.Mensage = msj + " 0001-A";
                    return respuesta;
                }
                cambiarTextoEstatus("Validando el cliente", Color.MediumSeaGreen);
                msj = validarCliente(documento);
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj;
                    terminarProceso();
                    return respuesta;
                }
                // An id above zero with no stamp means an earlier attempt left a document in the
                // SDK. That document is deleted and the id reset, so generacionDocumento creates
                // it again under the same series and folio.
                if(documento.idDocumento > 0 && documento.timbrado == false)
                {
                    cambiarTextoEstatus("Eliminando documento para reemplazar", Color.MediumSeaGreen);
                    msj = eliminarDocumento(documento);
                    if (msj.Trim().Length > 0)
                    {
                        respuesta.Mensage = msj;
                        terminarProceso();
                        return respuesta;
                    }
                    documento.idDocumento = 0;
                }

                cambiarTextoEstatus("Generando documento", Color.MediumSeaGreen);
                msj = generacionDocumento(documento);

                // Set before the error check, so a failed generation still returns the document
                // with whatever ids and flags were recorded.
                respuesta.Data = documento;
                if (msj.Trim().Length > 0)
                {
                    
                    respuesta.Mensage = msj;
                    terminarProceso();
                    return respuesta;
                }
                cambiarTextoEstatus("Terminando el proceso", Color.MediumSeaGreen);
                msj = terminarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0001-C";
                    return respuesta;
                }
                respuesta.Exito = 1;
                respuesta.Mensage = "Documento generado correctamente";                
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                // Also runs on paths that already called terminarProceso; the flags are cleared by
                // then, so the repeat only unlocks and waits 500 ms.
                terminarProceso();
                SetCurrentDirectory(LibPath);
            }
            respuesta.Data = documento;
            return respuesta;
        }
        /// <summary>
        /// Registers the client through guardadoCliente only when the search by code fails; an
        /// existing client is left unchanged here, and its usoCfdi and regime are refreshed later
        /// in generacionDocumento. Returns '' when the client exists or was saved.
        /// </summary>
        private string validarCliente(Documento documento)
        {
            string msj = "";
            Cliente cliente = new Cliente();
            cliente.datosFiscales = documento.datosFiscales;

            SdkResultado = ComercialSdk.fBuscaCteProv(cliente.datosFiscales.idDatosFiscales.ToString());
            if (SdkResultado != 0)
            {
                msj = guardadoCliente(cliente);
                if(msj.Trim().Length > 0)
                {
                    msj += " - AC01 - No se pudo registrar la información del cliente.";
                }
            }
            return msj;
        }

        /// <summary>
        /// Removes the SDK document for this series and folio so it can be rebuilt. A search result
        /// of 3 returns an empty string, the same as a successful delete, so callers go on to
        /// create the document; any other nonzero search result is an error. The search uses
        /// configuracion.codigoConcepto while the message shows documento.codigoConcepto; in
        /// GenerarDocumento, obtenerSerieFolio has copied one into the other.
        /// </summary>
        private string eliminarDocumento(Documento documento)
        {
            string serie = documento.serie;
            // The folio goes through text to a double and back to text for fBuscarDocumento; a
            // whole folio such as 15 is sent as '15'.
            double folio = Convert.ToDouble(documento.folio.ToString());

            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, folio.ToString());
            if (SdkResultado != 0)
            {
                if (SdkResultado == 3)
                {
                    return "";
                }
                return string.Format("0001-E - Error al buscar el documento a eliminar [{0}-{1}-{2}] - ", documento.serie, documento.folio, documento.codigoConcepto) + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fBorraDocumento();
            if (SdkResultado != 0)
            {
                return "0002-E " + errorSDK(SdkResultado);
            }
            return "";
        }
        /// <summary>
        /// Builds, checks and stamps the SDK document for this folio. The header is created only
        /// when the first search returns 3; otherwise that step is skipped, and the search below
        /// must find the document. Then the id is read and stored, one movement is added per
        /// product, totals and product count are compared, the document is stamped, and two file
        /// deliveries run. Each cFDIComprobanteModelo update follows the SDK step it records, so a
        /// later failure leaves earlier steps recorded.
        /// </summary>
        private string generacionDocumento(Documento documento)
        {
            //Datos del producto 
            string idCliente = documento.datosFiscales.idDatosFiscales.ToString();
            tDocumento sdkDocumento = new tDocumento();
            tMovimiento sdkMoviminento = new tMovimiento();
            StringBuilder vId = new StringBuilder(255);
            StringBuilder vMontoDocumento = new StringBuilder(255);
            int idDocumento = 0;
            int idMovimiento = 0;
            string serie = configuracion.serie;
            double folio = Convert.ToDouble(documento.folio);
            string codigoCliente = idCliente;
            // Every movement goes to warehouse code '1'.
            string almacen = "1";
            //validamos que no exista el documento
            cambiarTextoEstatus("Buscando documento", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, folio.ToString());
            // Only result 3 leads into the creation block; any other result goes straight to the
            // lookup after it.
            if (SdkResultado == 3)
            {
                //buscamos el cliente
                cambiarTextoEstatus("Buscando cliente", Color.MediumSeaGreen);
                SdkResultado = ComercialSdk.fBuscaCteProv(idCliente);
                if (SdkResultado != 0)
                {
                    return "001 - Error al buscar el cliente - " + errorSDK(SdkResultado);
                }
                //editamos el cliente
                cambiarTextoEstatus("Editar cliente", Color.MediumSeaGreen);
                // usoCfdi and regime are refreshed from the document before the header is created,
                // and the same values are saved locally through actualizarRegimenFiscal. Only the
                // second set result is checked before saving.
                ComercialSdk.fEditaCteProv();
                SdkResultado = ComercialSdk.fSetDatoCteProv("CUSOCFDI", documento.usoCfdi);
                SdkResultado = ComercialSdk.fSetDatoCteProv("CREGIMFISC", documento.regimenFiscal);
                if (SdkResultado != 0)
                {
                    return "002 - Error al editar el cliente - " + errorSDK(SdkResultado);
                }
                SdkResultado = ComercialSdk.fGuardaCteProv();
                if (SdkResultado != 0)
                {
                    return "003 - error al guardar el cliente - " + errorSDK(SdkResultado);
                }

                clienteModelo.actualizarRegimenFiscal(documento.datosFiscales.idDatosFiscales, documento.regimenFiscal, documento.usoCfdi);
                // Collects the header fields for a Windows event log entry of type Information,
                // which is written only when fAltaDocumento fails.
                StringBuilder logError = new StringBuilder("004 - Error en el alta del documento");
                cambiarTextoEstatus("Alta del documento", Color.MediumSeaGreen);
                sdkDocumento.aCodConcepto = configuracion.codigoConcepto;
                sdkDocumento.aSerie = serie;
                sdkDocumento.aFolio = folio;
                // Every header gets today's date as MM/dd/yyyy, currency number 1 and exchange
                // rate 1.
                sdkDocumento.aFecha = DateTime.Today.ToString("MM/dd/yyyy");
                sdkDocumento.aCodigoCteProv = codigoCliente;
                sdkDocumento.aSistemaOrigen = configuracion.sistemaOrigen;
                sdkDocumento.aNumMoneda = 1;
                sdkDocumento.aTipoCambio = 1;

                SdkResultado = ComercialSdk.fAltaDocumento(ref idDocumento, ref sdkDocumento);
                if (SdkResultado != 0)
                {
                    logError.Append("SdkDocumento.aCodConcepto -> " + sdkDocumento.aCodConcepto + "\n");
                    logError.Append("SdkDocumento.aSerie -> " + sdkDocumento.aSerie + "\n");
                    logError.Append("SdkDocumento.aFolio -> " + sdkDocumento.aFolio + "\n");
                    logError.Append("SdkDocumento.aFecha -> " + sdkDocumento.aFecha + "\n");
                    logError.Append("SdkDocumento.aCodigoCteProv -> " + sdkDocumento.aCodigoCteProv + "\n");
                    logError.Append("SdkDocumento.aSistemaOrigen -> " + sdkDocumento.aSistemaOrigen + "\n");
                    logError.Append("SdkDocumento.aNumMoneda -> " + sdkDocumento.aNumMoneda + "\n");
                    logError.Append("SdkDocumento.aTipoCambio -> " + sdkDocumento.aTipoCambio + "\n");
                    EventLog.WriteEntry("Aplicación 'Comercial Ejemplo' Facturación.", logError.ToString(), EventLogEntryType.Information);
                    return "004 - Error en el alta del documento - " + errorSDK(SdkResultado);
                }

                // After the insert the header is reopened to set fields outside tDocumento. The
                // results of these calls and of fGuardaDocumento are not read, so the search below
                // is what confirms the document exists.
                ComercialSdk.fEditarDocumento();
                ComercialSdk.fSetDatoDocumento("CMETODOPAG", documento.formaPago);
                ComercialSdk.fSetDatoDocumento("COBSERVACIONES", documento.observaciones);

                // metodoPago sets CCANTPARCI: 'PUE' gives '1', 'PPD' gives '2', and any other
                // value leaves the field as the insert left it.
                if (documento.metodoPago == "PUE")
                {
                    ComercialSdk.fSetDatoDocumento("CCANTPARCI", "1");
                }
                if (documento.metodoPago == "PPD")
                {
                    ComercialSdk.fSetDatoDocumento("CCANTPARCI", "2");
                }

                // For a generic RFC with a generic name given, that name goes on the header as
                // both CRAZONSOCIAL and CDESTINATARIO; other RFCs keep what the client record
                // supplies.
                if (Listas.rfcGenericos().Contains(documento.datosFiscales.rfc))
                {
                    if (documento.razonSocialGenerica != null && documento.razonSocialGenerica.Trim().Length > 0)
                    {
                        ComercialSdk.fSetDatoDocumento("CRAZONSOCIAL", documento.razonSocialGenerica);
                        ComercialSdk.fSetDatoDocumento("CDESTINATARIO", documento.razonSocialGenerica);
                    }
                }
                cambiarTextoEstatus("Guardando documento", Color.MediumSeaGreen);
                ComercialSdk.fGuardaDocumento();
            }

            //Buscamos el ID del documento 
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, folio.ToString());
            if (SdkResultado != 0)
            {
                return "005 - Error al buscar el Documento  - " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fLeeDatoDocumento("CIDDOCUMENTO", vId, 255);

            if (SdkResultado != 0)
            {
                return "006 - Error al obtener el ID del documento - " + errorSDK(SdkResultado);
            }
            // The id read as text must parse as an int; it is stored on the document and parsed
            // again below as the parent of each movement.
            documento.idDocumento = int.Parse(vId.ToString());
            documento = cFDIComprobanteModelo.actualizarDocumentoContpaqi(documento);
            if (documento == null)
            {
                return "007 - Error al actualizar el id del documento";
            }
            cambiarTextoEstatus("Procesar productos", Color.MediumSeaGreen);
            int cuenta = documento.productos.Count();
            int cuentaActual = 0;
            // One tMovimiento is reused for all products; each pass overwrites code, warehouse,
            // quantity and price before fAltaMovimiento, and the first failing product stops the
            // loop with its code in the message.
            foreach (ProductoVenta producto in documento.productos)
            {
                cambiarTextoEstatus(string.Format("Procesando producto [{0} de {1}] - [{2} - {3}]", ++cuentaActual, cuenta, producto.codigoInterno, producto.descripcion), Color.MediumSeaGreen);
                sdkMoviminento.aCodProdSer = producto.codigoInterno;
                sdkMoviminento.aCodAlmacen = almacen;
                sdkMoviminento.aUnidades = producto.cantidadVenta;
                sdkMoviminento.aPrecio = producto.precioVenta;

                SdkResultado = ComercialSdk.fAltaMovimiento(Convert.ToInt32(vId.ToString()), ref idMovimiento, ref sdkMoviminento);
                if (SdkResultado != 0)
                {
                    return "008 - [PROD " + producto.codigoInterno + "] - " + errorSDK(SdkResultado);
                }
            }
            double montoDocumentoSistemas = 0;

            cambiarTextoEstatus("Validando totales", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fLeeDatoDocumento("CTOTAL", vMontoDocumento, 255);

            if (SdkResultado != 0)
            {
                return "006 - Error al obtener el monto del documento - " + errorSDK(SdkResultado);
            }

            // CTOTAL arrives as text and must parse as a double in the current culture before the
            // comparison.
            if (!double.TryParse(vMontoDocumento.ToString().Trim(), out montoDocumentoSistemas))
            {
                return "007.2 - Monto de la FACTURA no válido:" + vMontoDocumento.ToString().Trim();
            }
            // Both totals are rounded to two decimals first, so 116.004 and 116.00 match, while
            // 116.006 becomes 116.01 and does not. Math.Round rounds midpoints to even by default,
            // so 2.125 gives 2.12.
            if (Math.Round(documento.monto, 2) != Math.Round(montoDocumentoSistemas, 2))
            {
                return "007.4 - Montos distintos SISTEMA:" + Math.Round(documento.monto, 2).ToString("N2") + ", FACTURA:" + Math.Round(montoDocumentoSistemas, 2).ToString("N2");
            }
            // Second check against stored data, here with sucursal 0: the product count reported
            // by validacionTotales must equal the number of products sent.
            var montosValidacionFactura = reporteSqlModelo.validacionTotales(documento.serie, documento.folio.ToString(), 0);
            if (montosValidacionFactura == null)
            {
                return "007.6 - No se pudo obtener información de los montos.";
            }
            if (montosValidacionFactura.cuantosProductos != documento.productos.Count())
            {
                return $"007.8 - Número de productos distinto Contpaq:{montosValidacionFactura.cuantosProductos}, Sistema:{documento.productos.Count()}.";
            }
            cambiarTextoEstatus("Emitiendo el documento", Color.MediumSeaGreen);
            // Once fEmitirDocumento succeeds the document is stamped, so the stamp is marked and
            // persisted before any file is written. A later file error then leaves the stamp
            // recorded, and GenerarFormatos can produce the files afterwards.
            SdkResultado = ComercialSdk.fEmitirDocumento(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), configuracion.passwordEmisor, "");
            if (SdkResultado != 0)
            {
                return "009 - Error al emitir el documento - " + errorSDK(SdkResultado);
            }
            documento.timbrado = true;
            documento = cFDIComprobanteModelo.actualizarTimbradoDocumentoContpaqi(documento);
            if (documento == null)
            {
                return "010 - Error al actualizar documento como timbrado";
            }
            cambiarTextoEstatus("Generando archivo PDF", Color.MediumSeaGreen);
            // Both deliveries use the same series, folio and SdkRutaReporte and differ only in the
            // fourth argument, 0 here and 1 below; each one reports its own error code.
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 0, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "011 - Error al generar el XML - " + errorSDK(SdkResultado);
            }
            cambiarTextoEstatus("Generando archivo XML", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 1, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "012 - Error al generar el PDF - " + errorSDK(SdkResultado);
            }
            // Set only after both deliveries succeed; GenerarFormatos reads this flag to refuse a
            // second generation unless asked to regenerate.
            documento.documentosGenerados = true;
            documento = cFDIComprobanteModelo.actualizarGeneracionDocumentosContpaqi(documento);
            if (documento == null)
            {
                return "013 - Error al actualizar como documentos generados";
            }
            return "";
        }
        /// <summary>
        /// Stamps the given folio under the configured concept and series with the emitter
        /// password, and returns errorSDK's text without a numeric prefix, or '' on success.
        /// </summary>
        private string TimbrarDocumento(Documento documento)
        {
            SdkResultado = ComercialSdk.fEmitirDocumento(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), configuracion.passwordEmisor, "");
            if (SdkResultado != 0)
            {
                return errorSDK(SdkResultado);
            }
            return "";
        }
        /// <summary>
        /// Writes the files again for a document that is already stamped. It goes through
        /// obtenerSerieFolio to get the stored flags, refuses unstamped documents, and refuses
        /// documents whose files exist unless esRegenerar is true. ' 0031-A' and ' 0031-C' mark
        /// open and close failures.
        /// </summary>
        public Respuesta GenerarFormatos(Documento documento, bool esRegenerar)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                documento = obtenerSerieFolio(documento);
                if (documento == null)
                {
                    respuesta.Mensage = "No se pudo obtener la información del comprobante";
                    return respuesta;
                }
                if (!documento.timbrado)
                {
                    respuesta.Mensage = "El elemento no encuentra timbrado, no es posible continuar.";
                    return respuesta;
                }
                if (documento.documentosGenerados && !esRegenerar)
                {
                    respuesta.Mensage = "El elemento ya tiene los formatos generados, no es posible continuar.";
                    return respuesta;
                }

                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    terminarProceso();
                    respuesta.Mensage = msj + " 0031-A";
                    return respuesta;
                }

                msj = generacionFormatos(documento);
                respuesta.Data = documento;
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj;
                    terminarProceso();
                    return respuesta;
                }
                msj = terminarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0031-C";
                    return respuesta;
                }
                respuesta.Exito = 1;
                respuesta.Mensage = "Formatos generados correctamente";
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            respuesta.Data = documento;
            return respuesta;
        }
        /// <summary>
        /// Only a search result of 3 stops here; any other result goes on to the two deliveries,
        /// which report their own errors. On success the document is marked as having its files and
        /// updated through the model.
        /// </summary>
        private string generacionFormatos(Documento documento)
        {
            //Datos del producto 
            StringBuilder vId = new StringBuilder();
            string serie = configuracion.serie;
            double folio = Convert.ToDouble(documento.folio);
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, folio.ToString());
            if (SdkResultado == 3)
            {
                return "030 - Error al buscar el documento - " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 0, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "031 - Error al generar el XML - " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 1, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "032 - Error al generar el PDF - " + errorSDK(SdkResultado);
            }
            documento.documentosGenerados = true;
            documento = cFDIComprobanteModelo.actualizarGeneracionDocumentosContpaqi(documento);
            if (documento == null)
            {
                return "033 - Error al actualizar como documentos generados";
            }
            return "";
        }
        #endregion

        #region abrirCerrar 
        /// <summary>
        /// Overload for callers that manage the session themselves, such as abrirSdkEmpresa. It
        /// uses the configuration passed in rather than the field, and switches the directory
        /// itself. On failure the directory is restored at once. On success it stays at the SDK
        /// folder until cerrarSDK sets LibPath back, so the two calls must be paired.
        /// </summary>
        public string abrirSDK(ConfiguracionContpaqi configuracion)
        {
            sdkAbierto = false;
            SetCurrentDirectory(configuracion.SdkRutaEjecutables);
            ComercialSdk.fInicioSesionSDK(configuracion.SdkUsuario, configuracion.SdkClave);
            SdkResultado = ComercialSdk.fSetNombrePAQ(configuracion.SdkSistema);
            if (SdkResultado != 0)
            {
                SetCurrentDirectory(LibPath);
                return "Error al abrir el SDK " + errorSDK(SdkResultado);
            }
            sdkAbierto = true;
            return "";
        }
        /// <summary>
        /// Unlocks, ends the SDK session, waits 500 ms and restores LibPath. It does not look at
        /// sdkAbierto and does not close the company; cerrarSdkEmpresa calls cerrarEmpresa before
        /// it.
        /// </summary>
        public string cerrarSDK()
        {
            try
            {
                ComercialSdk.fDesbloqueaDocumento();
                ComercialSdk.fTerminaSDK();
                Thread.Sleep(500);
                sdkAbierto = false;
                SetCurrentDirectory(LibPath);
            }
            catch
            {
                // An exception skips the remaining steps, so sdkAbierto keeps its value and the
                // directory is not restored by this call.
                return " - [Error al cerrar el SDK]";
            }

            return "";
        }

        public string abrirEmpresa(ConfiguracionContpaqi configuracion)
        {
            return abrirEmpresa(configuracion.SdkRutaEmpresa);
        }
        /// <summary>
        /// Closes the company without looking at empresaAbierta; the flag is cleared only when
        /// fCierraEmpresa returns without throwing.
        /// </summary>
        public string cerrarEmpresa()
        {
            try
            {
                ComercialSdk.fCierraEmpresa();
                empresaAbierta = false;
            }
            catch
            {
                return "Error al cerrar la Empresa";
            }
            return "";
        }
        /// <summary>
        /// Walks the SDK company list with the first/next cursor calls, reusing two 255-character
        /// buffers for name and path. The first entry is added when fPosPrimerEmpresa returns
        /// anything but 2, and each later entry is added while the next call returns 0. Example:
        /// first 0, next 0, next 2 gives two entries, and the final 2 fails the while test. The
        /// list may be empty but is never null.
        /// </summary>
        public List<CatalogoEmpresasContpaq> listarEmpresas()
        {
            List<CatalogoEmpresasContpaq> catalogo = new List<CatalogoEmpresasContpaq>();

            StringBuilder cEmpresa = new StringBuilder(255);
            StringBuilder cRuta = new StringBuilder(255);
            int empresaId = 0;
            SdkResultado = ComercialSdk.fPosPrimerEmpresa(ref empresaId, cEmpresa, cRuta);
            do
            {
                if (SdkResultado == 2) break; // Detecta el fin de la lista y sale
                catalogo.Add(new CatalogoEmpresasContpaq()
                {
                    idEmpresa=empresaId,
                    empresa=cEmpresa.ToString(),
                    ruta=cRuta.ToString()
                });
                SdkResultado = ComercialSdk.fPosSiguienteEmpresa(ref empresaId, cEmpresa, cRuta);
            }
            while (SdkResultado == 0);

            return catalogo;
        }
        /// <summary>
        /// Lists document concepts, keeping only those whose CIDDOCUMENTODE reads as the text in
        /// idDocumentoDe, with code and name from the same reused buffers. The loop ends only when
        /// CNOMBRECONCEPTO reads back empty; the position calls' results are overwritten and play
        /// no part in stopping it.
        /// </summary>
        public List<CatalogoConceptosContpaq> listaConceptos()
        {
            List<CatalogoConceptosContpaq> catalogo = new List<CatalogoConceptosContpaq>();

            // Libera buffers de los datos solicitados
            var vIdDocumentoDE = new StringBuilder(255);
            var vCodigoConcepto = new StringBuilder(255);
            var vNombreConcepto = new StringBuilder(255);

            // Obtiene el primer concepto de la lista
            string idDocumentoDe = "4";
            SdkResultado = ComercialSdk.fPosPrimerConceptoDocto();
            SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CIDDOCUMENTODE", vIdDocumentoDE, 255);
            SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CCODIGOCONCEPTO", vCodigoConcepto, 255);
            SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CNOMBRECONCEPTO", vNombreConcepto, 255);

            // The first concept is handled outside the loop because the do-while moves to the next
            // concept before reading.
            if (vIdDocumentoDE.ToString() == idDocumentoDe)
            {
                catalogo.Add(new CatalogoConceptosContpaq()
                {
                     codigoConcepto = vCodigoConcepto.ToString(),
                     descripcionConcepto = vNombreConcepto.ToString()
                });
            }
            do
            {
                // Obtiene el siguiente concepto de la lista
                SdkResultado = ComercialSdk.fPosSiguienteConceptoDocto();
                SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CIDDOCUMENTODE", vIdDocumentoDE, 255);
                SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CCODIGOCONCEPTO", vCodigoConcepto, 255);
                SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CNOMBRECONCEPTO", vNombreConcepto, 255);
                if (vIdDocumentoDE.ToString() == idDocumentoDe)
                {
                    catalogo.Add(new CatalogoConceptosContpaq()
                    {
                        codigoConcepto = vCodigoConcepto.ToString(),
                        descripcionConcepto = vNombreConcepto.ToString()
                    });
                }               
            }
            while (vNombreConcepto.ToString() != "");

            return catalogo;
        }
        /// <summary>
        /// Opens the company at the given path without touching the directory. On failure the code
        /// appears once in quotes and again where errorSDK's text begins.
        /// </summary>
        public string abrirEmpresa(string rutaEmpresa)
        {
            empresaAbierta = false;
            SdkResultado = ComercialSdk.fAbreEmpresa(rutaEmpresa);

            if (SdkResultado != 0)
            {
                return $"Error al abrir la Empresa codigo: '{SdkResultado}' "+ errorSDK(SdkResultado);
            }
            empresaAbierta = true;
            return "";
        }
        /// <summary>
        /// Returns true only when both steps return empty text. If the company open fails, the SDK
        /// session stays open and the directory stays switched, so a false result still needs
        /// cerrarSDK.
        /// </summary>
        public bool abrirSdkEmpresa(ConfiguracionContpaqi configuracion)
        {
            string msj = "";
            msj = abrirSDK(configuracion);
            if (msj.Trim().Length > 0)
            {
                return false;
            }
            msj = abrirEmpresa(configuracion);
            if (msj.Trim().Length > 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Closes the company before the SDK; a failing company close returns false without ending
        /// the SDK session or restoring the directory.
        /// </summary>
        public bool cerrarSdkEmpresa()
        {
            string msj = "";
            msj = cerrarEmpresa();
            if (msj.Trim().Length > 0)
            {
                return false;
            }
            msj = cerrarSDK();
            if (msj.Trim().Length > 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Passes straight to the model; no SDK session is involved.
        /// </summary>
        public void actualizarMensajeDocumentoContpaqi(Documento documento)
        {
            cFDIComprobanteModelo.actualizarMensajeDocumentoContpaqi(documento);
        }
        /// <summary>
        /// Returns whatever the model returns for the saved section.
        /// </summary>
        public SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura)
        {
            return cFDIComprobanteModelo.guardarSeccionFactura(seccionFactura);
        }
        /// <summary>
        /// Cancels the SDK document found by the document's own concept code, series and folio, not
        /// the values in configuracion. The cancel runs only when the search returns 0, and a
        /// nonzero result from either call yields the '041' message with that code. ' 0041-A' and '
        /// 0041-C' mark open and close failures.
        /// </summary>
        public Respuesta CancelarDocumento(Documento documento)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    terminarProceso();
                    respuesta.Mensage = msj + " 0041-A";
                    return respuesta;
                }
                SdkResultado = ComercialSdk.fBuscarDocumento(documento.codigoConcepto, documento.serie, documento.folio.ToString());
                if (SdkResultado == 0)
                {
                    SdkResultado = ComercialSdk.fCancelaDocumento();
                }
                if (SdkResultado != 0)
                {
                    respuesta.Mensage = "041 - Error al cancelar el documento - " + errorSDK(SdkResultado);
                    terminarProceso();
                    return respuesta;
                }
                msj = terminarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0041-C";
                    return respuesta;
                }
                respuesta.Exito = 1;
                respuesta.Mensage = "Documento cancelado correctamente";
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            respuesta.Data = documento;
            return respuesta;
        }
        public void modificarControl(bool habilitar)
        {
        }
        /// <summary>
        /// Forwards text and background colour to opener when one is set. Running steps use
        /// MediumSeaGreen, and the control-factura methods end with IndianRed when Exito is not 1.
        /// </summary>
        public void cambiarTextoEstatus(string texto, Color colorFondo)
        {
            if (opener != null)
            {
                opener.cambiarTextoEstatus(texto, colorFondo);
            }
        }
        public void validacionErrorEstadoInvalido(bool cambiar)
        {
        }

        #region
        /// <summary>
        /// Processes all sections of a ControlFactura in one SDK session, either stamping each
        /// document or only producing its files, as controlFactura.proceso selects. When
        /// omitirMensajes is false the first error returns at once. When it is true the error is
        /// stored in that section's mensaje and the loop continues. Success is judged at the end by
        /// whether every section's document is marked stamped, and the finally block attaches the
        /// ControlFactura as Data.
        /// </summary>
        public Respuesta facturarControlFactura(ControlFactura controlFactura, bool signalR = false)
        {
            cambiarTextoEstatus("Inicializando SDK", Color.MediumSeaGreen);
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                // With signalR, the received configuration is used, but when a local one loaded
                // its paths come from this machine. Comprobantes and executables are copied over,
                // and the report keeps the received file name inside the local report folder.
                // Example: local 'C:\Rep\Base.rdl' and received 'D:\X\Factura.rdl' give
                // 'C:\Rep\Factura.rdl'. Without signalR the local configuration is used as loaded.
                if (signalR)
                {
                    if (configuracion != null)
                    {
                        string nombreReporte = Path.GetFileName(controlFactura.configuracion.SdkRutaReporte) ?? "";
                        // Path.GetDirectoryName gives null for a root or empty path; null plus the
                        // backslash is just '\', so the report path then becomes '\' followed by
                        // the file name.
                        string directorioReporte = (Path.GetDirectoryName(configuracion.SdkRutaReporte) + "\\") ?? "";
                        controlFactura.configuracion.SdkRutaComprobantes = configuracion.SdkRutaComprobantes;
                        controlFactura.configuracion.SdkRutaEjecutables = configuracion.SdkRutaEjecutables;
                        controlFactura.configuracion.SdkRutaReporte = directorioReporte + nombreReporte;
                    }
                    // Replaces the field for the rest of this call even when no local
                    // configuration loaded, so iniciarProceso then uses only the received values.
                    configuracion = controlFactura.configuracion;
                }
                cambiarTextoEstatus("Iniciando proceso", Color.MediumSeaGreen);
                // There is no explicit terminarProceso on this failure path; the finally block
                // closes whatever iniciarProceso managed to open.
                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0001-A";
                    return respuesta;
                }
                bool error = false;
                if (controlFactura.proceso == ProcesoControlFactura.Timbrado)
                {
                    cambiarTextoEstatus("Validando el cliente", Color.MediumSeaGreen);
                    // The client is checked once, from the first section's document, so all
                    // sections are expected to share that client. secciones must hold at least one
                    // entry: on an empty list FirstOrDefault gives null, and the property access
                    // throws into the catch.
                    msj = validarCliente(controlFactura.secciones.FirstOrDefault().documento);
                    if (msj.Trim().Length > 0)
                    {
                        respuesta.Mensage = msj;
                        return respuesta;
                    }
                    foreach (var seccionFactura in controlFactura.secciones)
                    {
                        // Each section starts unmarked; exito becomes true only when the delete,
                        // generation and unlock steps all leave error false.
                        error = false;
                        seccionFactura.exito = false;
                        seccionFactura.mensaje = "";

                        //Eliminamos si es que no se ha timbrado
                        if (seccionFactura.documento.timbrado == false)
                        {
                            cambiarTextoEstatus("Eliminando documento para reemplazar", Color.MediumSeaGreen);
                            msj = eliminarDocumento(seccionFactura.documento);
                            if (msj.Trim().Length > 0)
                            {
                                respuesta.Mensage = msj;
                                seccionFactura.mensaje = respuesta.Mensage;
                                error = true;
                                // With omitirMensajes false the first failing section ends the
                                // call, and the finally block still closes the session and
                                // attaches the ControlFactura.
                                if (!controlFactura.omitirMensajes)
                                {
                                    return respuesta;
                                }
                                // Generation is skipped for this section because its old document
                                // could not be removed.
                                continue;
                            }
                            seccionFactura.documento.idDocumento = 0;
                        }
                        cambiarTextoEstatus("Generando documento", Color.MediumSeaGreen);
                        msj = generacionDocumentoControlFactura(seccionFactura);
                        if (msj.Trim().Length > 0)
                        {
                            respuesta.Mensage = msj;
                            seccionFactura.mensaje = respuesta.Mensage;
                            error = true;
                            if (!controlFactura.omitirMensajes)
                            {
                                return respuesta;
                            }
                        }
                        //Desbloqueamos el documento
                        msj = desbloqueaDocumento();
                        if (msj.Trim().Length > 0)
                        {
                            respuesta.Mensage = msj + " 0013-A";
                            seccionFactura.mensaje = respuesta.Mensage;
                            error = true;
                            if (!controlFactura.omitirMensajes)
                            {
                                return respuesta;
                            }
                        }
                        if (!error)
                        {
                            seccionFactura.exito = true;
                            seccionFactura.mensaje = "Generación correcta";
                        }
                    }
                }
                else if (controlFactura.proceso == ProcesoControlFactura.Generacion_PDF_XML)
                {
                    foreach (var seccionFactura in controlFactura.secciones)
                    {
                        error = false;
                        // On success generarFormatos also marks the section's document as stamped,
                        // which the final check below relies on.
                        msj = generarFormatos(seccionFactura);
                        if (msj.Trim().Length > 0)
                        {
                            respuesta.Mensage = msj + " 0013-GEN";
                            seccionFactura.mensaje = respuesta.Mensage;
                            error = true;
                            if (!controlFactura.omitirMensajes)
                            {
                                return respuesta;
                            }
                        }
                        if (!error)
                        {
                            seccionFactura.exito = true;
                            seccionFactura.mensaje = "Generación correcta";
                        }
                    }
                }
                respuesta.Exito = 1;
                // A single section whose document is not marked stamped sets Exito back to 0 and
                // returns every section's mensaje, one per line, including 'Generación correcta'
                // for those that succeeded. Early returns above skip this block, so their Exito is
                // never set to 1.
                if (controlFactura.secciones.Where(x => !x.documento.timbrado).ToList().Count() > 0)
                {
                    respuesta.Exito = 0;
                    respuesta.Mensage = "Errores encontrados:\n" + string.Join("\n", controlFactura.secciones.Select(x => x.mensaje + "\n").ToList());

                }
                else
                {
                    respuesta.Mensage = "Proceso terminado correctamente";
                }
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace + "\nError Completo" + e.Source;
            }
            finally
            {
                // Runs on every exit, including early returns, so the closing status colour
                // reflects whatever Exito holds at that moment.
                respuesta.Data = controlFactura;
                terminarProceso();
                SetCurrentDirectory(LibPath);
                cambiarTextoEstatus("Proceso terminado", respuesta.Exito == 1 ? Color.MediumSeaGreen : Color.IndianRed);
            }
            return respuesta;
        }
        /// <summary>
        /// Follows the same SDK sequence as generacionDocumento for one section: create the header
        /// on search result 3, read the id, add the section's products, compare totals and count,
        /// stamp, and run both deliveries. It updates no local record through cFDIComprobanteModelo
        /// or clienteModelo, passes the document's idSucursal to validacionTotales, and marks the
        /// stamp on both document and section. It then copies the resulting PDF and XML to a shared
        /// folder and returns their contents as Base64 on the section.
        /// </summary>
        private string generacionDocumentoControlFactura(SeccionFactura seccionFactura)
        {


            //Datos del producto 
            string idCliente =seccionFactura.documento.datosFiscales.idDatosFiscales.ToString();
            tDocumento sdkDocumento = new tDocumento();
            tMovimiento sdkMoviminento = new tMovimiento();
            StringBuilder vId = new StringBuilder(255);
            StringBuilder vMontoDocumento = new StringBuilder(255);
            int idDocumento = 0;
            int idMovimiento = 0;
            string serie = configuracion.serie;
            double folio = Convert.ToDouble(seccionFactura.documento.folio);
            string codigoCliente = idCliente;
            string almacen = "1";
            //validamos que no exista el documento
            cambiarTextoEstatus("Buscando documento", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, folio.ToString());
            if (SdkResultado == 3)
            {
                //buscamos el cliente
                cambiarTextoEstatus("Buscando cliente", Color.MediumSeaGreen);
                SdkResultado = ComercialSdk.fBuscaCteProv(idCliente);
                if (SdkResultado != 0)
                {
                    return "001 - Error al buscar el cliente - " + errorSDK(SdkResultado);
                }

                //editamos el cliente
                cambiarTextoEstatus("Editar cliente", Color.MediumSeaGreen);
                ComercialSdk.fEditaCteProv();
                SdkResultado = ComercialSdk.fSetDatoCteProv("CUSOCFDI", seccionFactura.documento.usoCfdi);
                SdkResultado = ComercialSdk.fSetDatoCteProv("CREGIMFISC", seccionFactura.documento.regimenFiscal);
                if (SdkResultado != 0)
                {
                    return "002 - Error al editar el cliente - " + errorSDK(SdkResultado);
                }
                SdkResultado = ComercialSdk.fGuardaCteProv();
                if (SdkResultado != 0)
                {
                    return "003 - error al guardar el cliente - " + errorSDK(SdkResultado);
                }

                StringBuilder logError = new StringBuilder("004 - Error en el alta del documento");
                cambiarTextoEstatus("Alta del documento", Color.MediumSeaGreen);
                sdkDocumento.aCodConcepto = configuracion.codigoConcepto;
                sdkDocumento.aSerie = serie;
                sdkDocumento.aFolio = folio;
                sdkDocumento.aFecha = DateTime.Today.ToString("MM/dd/yyyy");
                sdkDocumento.aCodigoCteProv = codigoCliente;
                sdkDocumento.aSistemaOrigen = configuracion.sistemaOrigen;
                sdkDocumento.aNumMoneda = 1;
                sdkDocumento.aTipoCambio = 1;

                SdkResultado = ComercialSdk.fAltaDocumento(ref idDocumento, ref sdkDocumento);
                if (SdkResultado != 0)
                {
                    logError.Append("SdkDocumento.aCodConcepto -> " + sdkDocumento.aCodConcepto + "\n");
                    logError.Append("SdkDocumento.aSerie -> " + sdkDocumento.aSerie + "\n");
                    logError.Append("SdkDocumento.aFolio -> " + sdkDocumento.aFolio + "\n");
                    logError.Append("SdkDocumento.aFecha -> " + sdkDocumento.aFecha + "\n");
                    logError.Append("SdkDocumento.aCodigoCteProv -> " + sdkDocumento.aCodigoCteProv + "\n");
                    logError.Append("SdkDocumento.aSistemaOrigen -> " + sdkDocumento.aSistemaOrigen + "\n");
                    logError.Append("SdkDocumento.aNumMoneda -> " + sdkDocumento.aNumMoneda + "\n");
                    logError.Append("SdkDocumento.aTipoCambio -> " + sdkDocumento.aTipoCambio + "\n");
                    EventLog.WriteEntry("Aplicación 'Comercial Ejemplo' Facturación.", logError.ToString(), EventLogEntryType.Information);
                    return "004 - Error en el alta del documento - " + errorSDK(SdkResultado);
                }
                ComercialSdk.fEditarDocumento();
                ComercialSdk.fSetDatoDocumento("CMETODOPAG", seccionFactura.documento.formaPago);
                ComercialSdk.fSetDatoDocumento("COBSERVACIONES", seccionFactura.documento.observaciones);
                if (seccionFactura.documento.metodoPago == "PUE")
                {
                    ComercialSdk.fSetDatoDocumento("CCANTPARCI", "1");
                }
                if (seccionFactura.documento.metodoPago == "PPD")
                {
                    ComercialSdk.fSetDatoDocumento("CCANTPARCI", "2");
                }
                if (Listas.rfcGenericos().Contains(seccionFactura.documento.datosFiscales.rfc))
                {
                    if (seccionFactura.documento.razonSocialGenerica != null && seccionFactura.documento.razonSocialGenerica.Trim().Length > 0)
                    {
                        ComercialSdk.fSetDatoDocumento("CRAZONSOCIAL", seccionFactura.documento.razonSocialGenerica);
                        ComercialSdk.fSetDatoDocumento("CDESTINATARIO", seccionFactura.documento.razonSocialGenerica);
                    }
                }
                cambiarTextoEstatus("Guardando documento", Color.MediumSeaGreen);
                ComercialSdk.fGuardaDocumento();
            }

            //Buscamos el ID del documento 
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, folio.ToString());
            if (SdkResultado != 0)
            {
                return "005 - Error al buscar el Documento  - " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fLeeDatoDocumento("CIDDOCUMENTO", vId, 255);

            if (SdkResultado != 0)
            {
                return "006 - Error al obtener el ID del documento - " + errorSDK(SdkResultado);
            }
            seccionFactura.documento.idDocumento = int.Parse(vId.ToString());

            cambiarTextoEstatus("Procesar productos", Color.MediumSeaGreen);
            int cuenta = seccionFactura.productos.Count();
            int cuentaActual = 0;
            foreach (ProductoSeccionFactura producto in seccionFactura.productos)
            {
                cambiarTextoEstatus(string.Format("Procesando producto [{0} de {1}] - [{2} - {3}]", ++cuentaActual, cuenta, producto.codigoInterno, producto.descripcion), Color.MediumSeaGreen);
                sdkMoviminento.aCodProdSer = producto.codigoInterno;
                sdkMoviminento.aCodAlmacen = almacen;
                sdkMoviminento.aUnidades = producto.cantidad;
                sdkMoviminento.aPrecio = producto.precio;

                SdkResultado = ComercialSdk.fAltaMovimiento(Convert.ToInt32(vId.ToString()), ref idMovimiento, ref sdkMoviminento);
                if (SdkResultado != 0)
                {
                    return "008 - [PROD " + producto.codigoInterno + "] - " + errorSDK(SdkResultado);
                }
            }
            double montoDocumentoSistemas = 0;

            cambiarTextoEstatus("Validando totales", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fLeeDatoDocumento("CTOTAL", vMontoDocumento, 255);

            if (SdkResultado != 0)
            {
                return "006 - Error al obtener el monto del documento - " + errorSDK(SdkResultado);
            }

            if (!double.TryParse(vMontoDocumento.ToString().Trim(), out montoDocumentoSistemas))
            {
                return "007.2 - Monto de la FACTURA no válido:" + vMontoDocumento.ToString().Trim();
            }
            if (Math.Round(seccionFactura.documento.monto, 2) != Math.Round(montoDocumentoSistemas, 2))
            {
                return "007.4 - Montos distintos SISTEMA:" + Math.Round(seccionFactura.documento.monto, 2).ToString("N2") + ", FACTURA:" + Math.Round(montoDocumentoSistemas, 2).ToString("N2");
            }
            var montosValidacionFactura = reporteSqlModelo.validacionTotales(seccionFactura.documento.serie, seccionFactura.documento.folio.ToString(), seccionFactura.documento.idSucursal);
            if (montosValidacionFactura == null)
            {
                return "007.6 - No se pudo obtener información de los montos.";
            }
            if (montosValidacionFactura.cuantosProductos != seccionFactura.productos.Count())
            {
                return $"007.8 - Número de productos distinto Contpaq:{montosValidacionFactura.cuantosProductos}, Sistema:{seccionFactura.productos.Count()}.";
            }
            cambiarTextoEstatus("Emitiendo el documento", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEmitirDocumento(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(seccionFactura.documento.folio), configuracion.passwordEmisor, "");
            if (SdkResultado != 0)
            {
                return "009 - Error al emitir el documento - " + errorSDK(SdkResultado);
            }
            // The section's own timbrado marker (1) is set along with the document's flag; neither
            // is written to the local store inside this method.
            seccionFactura.documento.timbrado = true;
            seccionFactura.timbrado = 1;
            cambiarTextoEstatus("Generando archivo PDF", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(seccionFactura.documento.folio), 0, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "011 - Error al generar el XML - " + errorSDK(SdkResultado);
            }
            cambiarTextoEstatus("Generando archivo XML", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(seccionFactura.documento.folio), 1, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "012 - Error al generar el PDF - " + errorSDK(SdkResultado);
            }
            string pdfBase64 = "";
            string xmlBase64 = "";
            // Files are named by the section's series followed directly by its folio, so series
            // 'A' and folio 15 give 'A15.pdf' and 'A15.xml', both in the company's XML_SDK folder
            // and in the shared folder.
            string nuevaRuta = @"\\fileserver.example\premium\cfdiPV\" + seccionFactura.serie + seccionFactura.folio;
            string rutaContpaq = configuracion.SdkRutaEmpresa + "\\XML_SDK\\" + seccionFactura.serie + seccionFactura.folio;

            //PDF
            if (File.Exists(rutaContpaq + ".pdf"))
            {
                if (File.Exists(nuevaRuta + ".pdf"))
                {
                    File.Delete(nuevaRuta + ".pdf");
                }
                File.Copy(rutaContpaq + ".pdf", nuevaRuta + ".pdf");
                if (File.Exists(nuevaRuta + ".pdf"))
                {
                    byte[] byteArray = File.ReadAllBytes(nuevaRuta + ".pdf");
                    pdfBase64 = Convert.ToBase64String(byteArray);
                }
            }
            //XML
            if (File.Exists(rutaContpaq + ".xml"))
            {
                if (File.Exists(nuevaRuta + ".xml"))
                {
                    File.Delete(nuevaRuta + ".xml");
                }
                File.Copy(rutaContpaq + ".xml", nuevaRuta + ".xml");
                if (File.Exists(nuevaRuta + ".xml"))
                {
                    byte[] byteArray = File.ReadAllBytes(nuevaRuta + ".xml");
                    xmlBase64 = Convert.ToBase64String(byteArray);
                }
            }
            seccionFactura.PdfBase64 = pdfBase64;
            seccionFactura.XmlBase64 = xmlBase64;
            // documentosGenerados is set only when both files were read; if one is missing the
            // flag is left unchanged, though the other file's Base64 is still returned.
            if (xmlBase64.Trim().Length > 0 && pdfBase64.Trim().Length > 0)
            {
                seccionFactura.documento.documentosGenerados = true;
            }
            return "";
        }

        /// <summary>
        /// Produces and collects the files for an already stamped section without searching for or
        /// creating the document first. It always ends by setting exito and the document's timbrado
        /// to true, even when no file was found to copy, so the caller's final check counts the
        /// section as done.
        /// </summary>
        private string generarFormatos(SeccionFactura seccionFactura)
        {
            cambiarTextoEstatus("Generando archivo PDF", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(seccionFactura.documento.folio), 0, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "011 - Error al generar el XML - " + errorSDK(SdkResultado);
            }
            cambiarTextoEstatus("Generando archivo XML", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(seccionFactura.documento.folio), 1, configuracion.SdkRutaReporte);
            if (SdkResultado != 0)
            {
                return "012 - Error al generar el PDF - " + errorSDK(SdkResultado);
            }
            string pdfBase64 = "";
            string xmlBase64 = "";
            string nuevaRuta = @"\\fileserver.example\premium\cfdiPV\" + seccionFactura.serie + seccionFactura.folio;
            string rutaContpaq = configuracion.SdkRutaEmpresa + "\\XML_SDK\\" + seccionFactura.serie + seccionFactura.folio;

            //PDF
            if (File.Exists(rutaContpaq + ".pdf"))
            {
                if (File.Exists(nuevaRuta + ".pdf"))
                {
                    File.Delete(nuevaRuta + ".pdf");
                }
                File.Copy(rutaContpaq + ".pdf", nuevaRuta + ".pdf");
                if (File.Exists(nuevaRuta + ".pdf"))
                {
                    byte[] byteArray = File.ReadAllBytes(nuevaRuta + ".pdf");
                    pdfBase64 = Convert.ToBase64String(byteArray);
                }
            }
            //XML
            if (File.Exists(rutaContpaq + ".xml"))
            {
                if (File.Exists(nuevaRuta + ".xml"))
                {
                    File.Delete(nuevaRuta + ".xml");
                }
                File.Copy(rutaContpaq + ".xml", nuevaRuta + ".xml");
                if (File.Exists(nuevaRuta + ".xml"))
                {

                    byte[] byteArray = File.ReadAllBytes(nuevaRuta + ".xml");
                    xmlBase64 = Convert.ToBase64String(byteArray);
                }
            }
            seccionFactura.PdfBase64 = pdfBase64;
            seccionFactura.XmlBase64 = xmlBase64;
            if (xmlBase64.Trim().Length > 0 && pdfBase64.Trim().Length > 0)
            {
                seccionFactura.documento.documentosGenerados = true;
            }
            seccionFactura.exito = true;
            seccionFactura.documento.timbrado = true;
            return "";
        }

        /// <summary>
        /// Same steps, checks and ' 0031-A' / ' 0031-C' suffixes as GenerarFormatos for a single
        /// document; the files are produced by the SDK only and are not copied or encoded.
        /// </summary>
        public Respuesta GenerarFormatosControlFactura(Documento documento, bool esRegenerar)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                documento = obtenerSerieFolio(documento);
                if (documento == null)
                {
                    respuesta.Mensage = "No se pudo obtener la información del comprobante";
                    return respuesta;
                }
                if (!documento.timbrado)
                {
                    respuesta.Mensage = "El elemento no encuentra timbrado, no es posible continuar.";
                    return respuesta;
                }
                if (documento.documentosGenerados && !esRegenerar)
                {
                    respuesta.Mensage = "El elemento ya tiene los formatos generados, no es posible continuar.";
                    return respuesta;
                }

                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    terminarProceso();
                    respuesta.Mensage = msj + " 0031-A";
                    return respuesta;
                }

                msj = generacionFormatos(documento);
                respuesta.Data = documento;
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj;
                    terminarProceso();
                    return respuesta;
                }
                msj = terminarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0031-C";
                    return respuesta;
                }
                respuesta.Exito = 1;
                respuesta.Mensage = "Formatos generados correctamente";
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            respuesta.Data = documento;
            return respuesta;
        }
        #endregion

        /// <summary>
        /// Registers a client from received fiscal data. The received configuration always replaces
        /// the local one, taking the local folder paths and report directory when a local
        /// configuration loaded, as in facturarControlFactura's signalR branch. Then the open, save
        /// and close stages run with the usual ' 0001-A' and ' 0001-C' suffixes.
        /// </summary>
        public Respuesta GuardarDatosFiscalesControlFactura(ControlFactura controlFactura)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                if (configuracion != null) 
                {
                    string nombreReporte = Path.GetFileName(controlFactura.configuracion.SdkRutaReporte) ?? "";
                    string directorioReporte = (Path.GetDirectoryName(configuracion.SdkRutaReporte) + "\\") ?? "";
                    controlFactura.configuracion.SdkRutaComprobantes = configuracion.SdkRutaComprobantes;
                    controlFactura.configuracion.SdkRutaEjecutables = configuracion.SdkRutaEjecutables;
                    controlFactura.configuracion.SdkRutaReporte = directorioReporte + nombreReporte;
                }
                configuracion = controlFactura.configuracion;
                string msj = iniciarProceso();
                if (msj.Trim().Length > 0)
                {
                    terminarProceso();
                    respuesta.Mensage = msj + " 0001-A";
                    return respuesta;
                }
                msj = guardadoDatosFiscales(controlFactura.datosFiscales);
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj;
                    terminarProceso();
                    return respuesta;
                }
                cambiarTextoEstatus("Terminando proceso", Color.MediumSeaGreen);
                msj = terminarProceso();
                if (msj.Trim().Length > 0)
                {
                    respuesta.Mensage = msj + " 0001-C";
                    return respuesta;
                }
                respuesta.Data = controlFactura;
                respuesta.Exito = 1;
                respuesta.Mensage = "El cliente se registró de manera correcta";
                cambiarTextoEstatus("Proceso Terminado", Color.MediumSeaGreen);
            }
            catch (Exception e)
            {
                respuesta.Mensage += " " + e.Message + " - " + e.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + e.StackTrace;
            }
            finally
            {
                // The closing status is sent on every exit path, red whenever Exito is not 1.
                cambiarTextoEstatus("Proceso terminado", respuesta.Exito == 1 ? Color.MediumSeaGreen : Color.IndianRed);
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            return respuesta;
        }
        /// <summary>
        /// Mirrors guardadoCliente but works on DatosFiscales directly and reports each step
        /// through cambiarTextoEstatus; the client code is again idDatosFiscales as text.
        /// </summary>
        private string guardadoDatosFiscales(DatosFiscales datosFiscales)
        {
            tCteProv cteprov = new tCteProv();
            int idCliente = 0;
            cteprov.cCodigoCliente = datosFiscales.idDatosFiscales.ToString();
            cteprov.cRazonSocial = datosFiscales.nombreRazonSocial;
            cteprov.cRFC = datosFiscales.rfc;
            cteprov.cNombreMoneda = "Peso Mexicano";
            cteprov.cTipoCliente = 1;
            cambiarTextoEstatus("Buscando cliente", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fBuscaCteProv(cteprov.cCodigoCliente);
            if (SdkResultado != 0)
            {
                cambiarTextoEstatus("Alta de cliente", Color.MediumSeaGreen);
                SdkResultado = ComercialSdk.fAltaCteProv(ref idCliente, ref cteprov);
                if (SdkResultado != 0)
                {
                    return "0001-G Error al guardar el Cliente " + errorSDK(SdkResultado);
                }
                return editaDatosFiscales(datosFiscales, false);
            }
            else
            {
                return editaDatosFiscales(datosFiscales, true);
            }
        }
        /// <summary>
        /// Same edit sequence as editaCliente: only the fGuardaCteProv result is checked before
        /// moving on to the address.
        /// </summary>
        private string editaDatosFiscales(DatosFiscales datosFiscales, bool vieneDeEditar)
        {
            string cCodigoCliente = datosFiscales.idDatosFiscales.ToString();
            string cNombreCliente = datosFiscales.nombreRazonSocial;
            string cRFC = datosFiscales.rfc;
            cambiarTextoEstatus("Buscando cliente para editar", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fBuscaCteProv(cCodigoCliente);
            if (SdkResultado != 0)
            {
                return "0006-G " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fEditaCteProv();
            if (SdkResultado != 0)
            {
                return "0007-G " + errorSDK(SdkResultado);
            }
            SdkResultado = ComercialSdk.fSetDatoCteProv("CRAZONSOCIAL", cNombreCliente);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CRFC", cRFC);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CREGIMFISC", datosFiscales.regimenFiscal);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CUSOCFDI", datosFiscales.usoCfdi);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL1", datosFiscales.correo);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL2", datosFiscales.correo2);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL3", datosFiscales.correo3);
            SdkResultado = ComercialSdk.fGuardaCteProv();

            if (SdkResultado != 0)
            {
                return "0008-G " + errorSDK(SdkResultado);
            }
            cambiarTextoEstatus("Guardar domicilio del cliente", Color.MediumSeaGreen);
            string msj = guardarDomicilioDatosFiscales(datosFiscales, vieneDeEditar);
            if (msj.Trim().Length > 0)
            {
                return msj;
            }
            return "";
        }
        /// <summary>
        /// Same address logic as guardarDomicilioFiscalCliente. The type 0 address is created when
        /// the client is new or has none, then edited: municipality and phone are always written,
        /// and the other fields are rewritten only for existing clients.
        /// </summary>
        private string guardarDomicilioDatosFiscales(DatosFiscales datosFiscales, bool vieneDeEditar)
        {
            tDireccion direccion = new tDireccion();
            int idDIreccion = 1;
            cambiarTextoEstatus("Buscar cliente", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fBuscaCteProv(datosFiscales.idDatosFiscales.ToString());
            if (SdkResultado != 0)
            {
                return "0002-G " + errorSDK(SdkResultado);
            }

            bool todoBien = true;
            if (vieneDeEditar)//Vemos si existe la direccion y si no creamos una direccion con estos datos
            {
                cambiarTextoEstatus("Buscar direccion del cliente", Color.MediumSeaGreen);
                SdkResultado = ComercialSdk.fBuscaDireccionCteProv(datosFiscales.idDatosFiscales.ToString(), 0);
                if (SdkResultado != 0)
                {
                    todoBien = false;
                }
            }
            if (!vieneDeEditar || todoBien == false)
            {
                direccion.cCodCteProv = datosFiscales.idDatosFiscales.ToString();
                direccion.cTipoCatalogo = 1;
                direccion.cTipoDireccion = 1;
                direccion.cPais = datosFiscales.pais.descripcion;/*pais*/
                direccion.cCodigoPostal = datosFiscales.codigoPostal;
                direccion.cEstado = datosFiscales.estado.descripcion;
                direccion.cCiudad = datosFiscales.ciudad.descripcion;
                direccion.cColonia = datosFiscales.colonia;
                direccion.cNombreCalle = datosFiscales.calle;
                direccion.cNumeroExterior = datosFiscales.numeroExterior;
                direccion.cNumeroInterior = datosFiscales.numeroInterior;
                direccion.cEmail = datosFiscales.correo;

                SdkResultado = ComercialSdk.fAltaDireccion(ref idDIreccion, ref direccion);
                if (SdkResultado != 0)
                {
                    return "0003-G " + errorSDK(SdkResultado);
                }
            }

            SdkResultado = ComercialSdk.fBuscaDireccionCteProv(datosFiscales.idDatosFiscales.ToString(), 0);
            if (SdkResultado != 0)
            {
                return "0004-G " + errorSDK(SdkResultado);
            }
            cambiarTextoEstatus("Editando direccion del cliente", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEditaDireccion();
            if (SdkResultado != 0)
            {
                return "0001-5 " + errorSDK(SdkResultado);
            }

            ComercialSdk.fSetDatoDireccion("CMUNICIPIO", datosFiscales.municipio.descripcion);
            ComercialSdk.fSetDatoDireccion("CTELEFONO1", datosFiscales.telefono);
            if (vieneDeEditar)
            {
                ComercialSdk.fSetDatoDireccion("CESTADO", datosFiscales.estado.descripcion);
                ComercialSdk.fSetDatoDireccion("CCIUDAD", datosFiscales.ciudad.descripcion);
                ComercialSdk.fSetDatoDireccion("CMUNICIPIO", datosFiscales.municipio.descripcion);
                ComercialSdk.fSetDatoDireccion("CCOLONIA", datosFiscales.colonia);
                ComercialSdk.fSetDatoDireccion("CCODIGOPOSTAL", datosFiscales.codigoPostal);
                ComercialSdk.fSetDatoDireccion("CNOMBRECALLE", datosFiscales.calle);
                ComercialSdk.fSetDatoDireccion("CNUMEROEXTERIOR", datosFiscales.numeroExterior);
                ComercialSdk.fSetDatoDireccion("CNUMEROINTERIOR", datosFiscales.numeroInterior);
                ComercialSdk.fSetDatoDireccion("CEMAIL", datosFiscales.correo);
            }
            cambiarTextoEstatus("Guardando direccion del cliente", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fGuardaDireccion();
            if (SdkResultado != 0)
            {
                return "0006-G " + errorSDK(SdkResultado);
            }
            return "";
        }
    }
}
