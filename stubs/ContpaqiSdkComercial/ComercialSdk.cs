// Stand-in for the CONTPAQi Comercial SDK (a Windows host program that can't run here).
// Written from the calls that FacturaService makes, not from the maker's code: only the functions it
// calls, with the signatures it calls them with. A plain in-memory company: every existing directory
// opened with fAbreEmpresa is a company, kept (with its customers, addresses, products, units and
// documents) for the life of the process; emitting a document stamps it, and fEntregEnDiscoXML writes
// its XML or PDF to "<company path>\XML_SDK\<serie><folio>.xml|.pdf", the path FacturaService reads.
// Products, documents and movements are also written to the company tables that the project reads (TablasEmpresa).
// Every function returns 0 on success or a code that fError turns into its text.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ContpaqiSdkComercial
{
    public static class ComercialSdk
    {
        private const int EXITO = 0;
        private const int SDK_NO_INICIADO = 1;
        private const int FIN_DE_LISTA = 2;          // FacturaService.listarEmpresas lee el 2 como fin de la lista
        private const int DOCUMENTO_NO_EXISTE = 3;   // FacturaService lee el 3 como documento inexistente
        private const int EMPRESA_NO_ABIERTA = 4;
        private const int EMPRESA_NO_EXISTE = 5;
        private const int CLIENTE_NO_EXISTE = 6;
        private const int PRODUCTO_NO_EXISTE = 7;
        private const int UNIDAD_NO_EXISTE = 8;
        private const int DIRECCION_NO_EXISTE = 9;
        private const int CONCEPTO_NO_EXISTE = 10;
        private const int CODIGO_DUPLICADO = 11;
        private const int SIN_REGISTRO_ACTUAL = 12;
        private const int NO_EN_EDICION = 13;
        private const int CAMPO_NO_VALIDO = 14;
        private const int DATO_NO_VALIDO = 15;
        private const int DOCUMENTO_TIMBRADO = 16;
        private const int DOCUMENTO_CANCELADO = 17;
        private const int DOCUMENTO_NO_TIMBRADO = 18;
        private const int DOCUMENTO_SIN_MOVIMIENTOS = 19;
        private const int ERROR_ARCHIVO = 20;

        private static readonly Dictionary<int, string> mensajes = new Dictionary<int, string>
        {
            { SDK_NO_INICIADO, "No se ha iniciado sesión en el SDK o no se ha indicado el sistema" },
            { FIN_DE_LISTA, "No hay más registros" },
            { DOCUMENTO_NO_EXISTE, "El documento no existe" },
            { EMPRESA_NO_ABIERTA, "No hay una empresa abierta" },
            { EMPRESA_NO_EXISTE, "La ruta de la empresa no existe" },
            { CLIENTE_NO_EXISTE, "El cliente no existe" },
            { PRODUCTO_NO_EXISTE, "El producto no existe" },
            { UNIDAD_NO_EXISTE, "La unidad no existe" },
            { DIRECCION_NO_EXISTE, "La dirección no existe" },
            { CONCEPTO_NO_EXISTE, "El concepto de documento no existe" },
            { CODIGO_DUPLICADO, "Ya existe un registro con ese código" },
            { SIN_REGISTRO_ACTUAL, "No hay un registro posicionado" },
            { NO_EN_EDICION, "El registro no está en edición" },
            { CAMPO_NO_VALIDO, "El campo no existe o no se puede modificar" },
            { DATO_NO_VALIDO, "Dato no válido" },
            { DOCUMENTO_TIMBRADO, "El documento ya está timbrado" },
            { DOCUMENTO_CANCELADO, "El documento está cancelado" },
            { DOCUMENTO_NO_TIMBRADO, "El documento no está timbrado" },
            { DOCUMENTO_SIN_MOVIMIENTOS, "El documento no tiene movimientos" },
            { ERROR_ARCHIVO, "No se pudo escribir el archivo" }
        };

        private static string usuario;
        private static string sistema;
        private static readonly Dictionary<string, Empresa> empresas = new Dictionary<string, Empresa>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<Empresa> listaEmpresas = new List<Empresa>();
        private static int posicionEmpresa;
        private static Empresa empresa;

        #region sesión y empresas
        public static void fInicioSesionSDK(string aUsuario, string aContrasenia)
        {
            cerrarEmpresa();
            usuario = aUsuario;
            sistema = null;
        }

        public static int fSetNombrePAQ(string aSistema)
        {
            if (string.IsNullOrEmpty(usuario))
            {
                return SDK_NO_INICIADO;
            }
            if (string.IsNullOrEmpty(aSistema))
            {
                return DATO_NO_VALIDO;
            }
            sistema = aSistema;
            return EXITO;
        }

        public static void fTerminaSDK()
        {
            cerrarEmpresa();
            usuario = null;
            sistema = null;
        }

        public static int fError(int aNumError, StringBuilder aMensaje, int aLen)
        {
            string mensaje;
            if (!mensajes.TryGetValue(aNumError, out mensaje))
            {
                mensaje = "Código de error desconocido: " + aNumError;
            }
            escribir(aMensaje, mensaje, aLen);
            return EXITO;
        }

        /// <summary>
        /// Any existing directory opens here as a company, created empty the first time. The
        /// CONTPAQi SDK opens only the database of an existing company.
        /// </summary>
        public static int fAbreEmpresa(string aDirectorioEmpresa)
        {
            if (sistema == null)
            {
                return SDK_NO_INICIADO;
            }
            if (string.IsNullOrEmpty(aDirectorioEmpresa) || !Directory.Exists(aDirectorioEmpresa))
            {
                return EMPRESA_NO_EXISTE;
            }
            cerrarEmpresa();
            string clave = Path.GetFullPath(aDirectorioEmpresa).TrimEnd('/', '\\');
            if (!empresas.TryGetValue(clave, out empresa))
            {
                empresa = new Empresa(listaEmpresas.Count + 1, Path.GetFileName(clave), aDirectorioEmpresa);
                empresas[clave] = empresa;
                listaEmpresas.Add(empresa);
            }
            empresa.ruta = aDirectorioEmpresa;
            return EXITO;
        }

        public static int fCierraEmpresa()
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            cerrarEmpresa();
            return EXITO;
        }

        /// <summary>
        /// This lists only the companies opened since the process started, with ids in order of
        /// first opening. The CONTPAQi SDK lists the companies registered in the system.
        /// </summary>
        public static int fPosPrimerEmpresa(ref int aIdEmpresa, StringBuilder aNombreEmpresa, StringBuilder aDirectorioEmpresa)
        {
            posicionEmpresa = 0;
            return leerEmpresa(ref aIdEmpresa, aNombreEmpresa, aDirectorioEmpresa);
        }

        public static int fPosSiguienteEmpresa(ref int aIdEmpresa, StringBuilder aNombreEmpresa, StringBuilder aDirectorioEmpresa)
        {
            posicionEmpresa++;
            return leerEmpresa(ref aIdEmpresa, aNombreEmpresa, aDirectorioEmpresa);
        }

        private static int leerEmpresa(ref int aIdEmpresa, StringBuilder aNombreEmpresa, StringBuilder aDirectorioEmpresa)
        {
            if (sistema == null)
            {
                return SDK_NO_INICIADO;
            }
            if (posicionEmpresa >= listaEmpresas.Count)
            {
                return FIN_DE_LISTA;
            }
            Empresa registro = listaEmpresas[posicionEmpresa];
            aIdEmpresa = registro.idEmpresa;
            escribir(aNombreEmpresa, registro.nombre, 0);
            escribir(aDirectorioEmpresa, registro.ruta, 0);
            return EXITO;
        }

        private static void cerrarEmpresa()
        {
            if (empresa != null)
            {
                empresa.cerrar();
                empresa = null;
            }
        }
        #endregion

        #region conceptos
        public static int fPosPrimerConceptoDocto()
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            empresa.posicionConcepto = 0;
            return empresa.posicionConcepto < empresa.conceptos.Count ? EXITO : FIN_DE_LISTA;
        }

        public static int fPosSiguienteConceptoDocto()
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            if (empresa.posicionConcepto < empresa.conceptos.Count)
            {
                empresa.posicionConcepto++;
            }
            return empresa.posicionConcepto < empresa.conceptos.Count ? EXITO : FIN_DE_LISTA;
        }

        public static int fLeeDatoConceptoDocto(string aCampo, StringBuilder aValor, int aLen)
        {
            aValor.Clear();
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            if (empresa.posicionConcepto >= empresa.conceptos.Count)
            {
                return SIN_REGISTRO_ACTUAL;
            }
            return leerCampo(empresa.conceptos[empresa.posicionConcepto], aCampo, aValor, aLen);
        }
        #endregion

        #region clientes y direcciones
        public static int fBuscaCteProv(string aCodCteProv)
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : buscar(empresa.cliente, empresa.clientes, aCodCteProv, CLIENTE_NO_EXISTE);
        }

        public static int fAltaCteProv(ref int aIdCteProv, ref tCteProv astCteProv)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            if (string.IsNullOrEmpty(astCteProv.cCodigoCliente))
            {
                return DATO_NO_VALIDO;
            }
            if (empresa.clientes.ContainsKey(astCteProv.cCodigoCliente))
            {
                return CODIGO_DUPLICADO;
            }
            Registro cliente = new Registro("CIDCLIENTEPROVEEDOR", "CCODIGOCLIENTE", "CRAZONSOCIAL", "CRFC", "CNOMBREMONEDA", "CTIPOCLIENTE",
                "CREGIMFISC", "CUSOCFDI", "CEMAIL1", "CEMAIL2", "CEMAIL3");
            aIdCteProv = empresa.nuevoId("cliente");
            cliente["CIDCLIENTEPROVEEDOR"] = aIdCteProv.ToString();
            cliente["CCODIGOCLIENTE"] = astCteProv.cCodigoCliente;
            cliente["CRAZONSOCIAL"] = astCteProv.cRazonSocial;
            cliente["CRFC"] = astCteProv.cRFC;
            cliente["CNOMBREMONEDA"] = astCteProv.cNombreMoneda;
            cliente["CTIPOCLIENTE"] = astCteProv.cTipoCliente.ToString();
            empresa.clientes[astCteProv.cCodigoCliente] = cliente;
            empresa.cliente.mover(cliente);
            return EXITO;
        }

        public static int fEditaCteProv()
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : editar(empresa.cliente);
        }

        public static int fSetDatoCteProv(string aCampo, string aValor)
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : asignar(empresa.cliente, aCampo, aValor,
                "CRAZONSOCIAL", "CRFC", "CREGIMFISC", "CUSOCFDI", "CEMAIL1", "CEMAIL2", "CEMAIL3");
        }

        public static int fGuardaCteProv()
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : guardar(empresa.cliente);
        }

        /// <summary>
        /// Da de alta una dirección del cliente cuyo código es cCodCteProv.
        /// </summary>
        public static int fAltaDireccion(ref int aIdDireccion, ref tDireccion astDireccion)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            Registro cliente;
            if (!empresa.clientes.TryGetValue(astDireccion.cCodCteProv ?? "", out cliente))
            {
                return CLIENTE_NO_EXISTE;
            }
            Registro direccion = new Registro("CIDDIRECCION", "CIDCATALOGO", "CTIPOCATALOGO", "CTIPODIRECCION", "CPAIS", "CCODIGOPOSTAL",
                "CESTADO", "CCIUDAD", "CMUNICIPIO", "CCOLONIA", "CNOMBRECALLE", "CNUMEROEXTERIOR", "CNUMEROINTERIOR", "CEMAIL", "CTELEFONO1");
            aIdDireccion = empresa.nuevoId("direccion");
            direccion["CIDDIRECCION"] = aIdDireccion.ToString();
            direccion["CIDCATALOGO"] = cliente["CIDCLIENTEPROVEEDOR"];
            direccion["CTIPOCATALOGO"] = astDireccion.cTipoCatalogo.ToString();
            direccion["CTIPODIRECCION"] = astDireccion.cTipoDireccion.ToString();
            direccion["CPAIS"] = astDireccion.cPais;
            direccion["CCODIGOPOSTAL"] = astDireccion.cCodigoPostal;
            direccion["CESTADO"] = astDireccion.cEstado;
            direccion["CCIUDAD"] = astDireccion.cCiudad;
            direccion["CCOLONIA"] = astDireccion.cColonia;
            direccion["CNOMBRECALLE"] = astDireccion.cNombreCalle;
            direccion["CNUMEROEXTERIOR"] = astDireccion.cNumeroExterior;
            direccion["CNUMEROINTERIOR"] = astDireccion.cNumeroInterior;
            direccion["CEMAIL"] = astDireccion.cEmail;
            empresa.direcciones.Add(direccion);
            empresa.direccion.mover(direccion);
            return EXITO;
        }

        /// <summary>
        /// Se posiciona en la primera dirección del cliente del tipo indicado; el tipo 0 toma cualquiera
        /// (FacturaService da de alta la dirección con tipo 1 y la busca con 0).
        /// </summary>
        public static int fBuscaDireccionCteProv(string aCodCteProv, int aTipoDireccion)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            empresa.direccion.mover(null);
            Registro cliente;
            if (!empresa.clientes.TryGetValue(aCodCteProv ?? "", out cliente))
            {
                return CLIENTE_NO_EXISTE;
            }
            Registro direccion = empresa.direccionDe(cliente, aTipoDireccion);
            if (direccion == null)
            {
                return DIRECCION_NO_EXISTE;
            }
            empresa.direccion.mover(direccion);
            return EXITO;
        }

        public static int fEditaDireccion()
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : editar(empresa.direccion);
        }

        public static int fSetDatoDireccion(string aCampo, string aValor)
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : asignar(empresa.direccion, aCampo, aValor,
                "CMUNICIPIO", "CTELEFONO1", "CESTADO", "CCIUDAD", "CCOLONIA", "CCODIGOPOSTAL", "CNOMBRECALLE",
                "CNUMEROEXTERIOR", "CNUMEROINTERIOR", "CEMAIL");
        }

        public static int fGuardaDireccion()
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : guardar(empresa.direccion);
        }
        #endregion

        #region productos y unidades
        public static int fBuscaProducto(string aCodProducto)
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : buscar(empresa.producto, empresa.productos, aCodProducto, PRODUCTO_NO_EXISTE);
        }

        /// <summary>
        /// Da de alta el producto; su unidad base (cCodigoUnidadBase, el nombre de la unidad) se da de alta
        /// también si la empresa aún no la tiene, pues FacturaService no da de alta unidades.
        /// </summary>
        public static int fAltaProducto(ref int aIdProducto, ref tProducto astProducto)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            if (string.IsNullOrEmpty(astProducto.cCodigoProducto))
            {
                return DATO_NO_VALIDO;
            }
            if (empresa.productos.ContainsKey(astProducto.cCodigoProducto))
            {
                return CODIGO_DUPLICADO;
            }
            string idUnidad = "0";
            if (!string.IsNullOrEmpty(astProducto.cCodigoUnidadBase))
            {
                Registro unidad;
                if (!empresa.unidades.TryGetValue(astProducto.cCodigoUnidadBase, out unidad))
                {
                    unidad = new Registro("CIDUNIDAD", "CNOMBREUNIDAD");
                    unidad["CIDUNIDAD"] = empresa.nuevoId("unidad").ToString();
                    unidad["CNOMBREUNIDAD"] = astProducto.cCodigoUnidadBase;
                    empresa.unidades[astProducto.cCodigoUnidadBase] = unidad;
                }
                idUnidad = unidad["CIDUNIDAD"];
            }
            Registro producto = new Registro("CIDPRODUCTO", "CCODIGOPRODUCTO", "CNOMBREPRODUCTO", "CIDUNIDADBASE", "CCLAVESAT",
                "CCONTROLEXISTENCIA", "CTIPOPRODUCTO", "CFECHAALTAPRODUCTO");
            producto["CCODIGOPRODUCTO"] = astProducto.cCodigoProducto;
            producto["CNOMBREPRODUCTO"] = astProducto.cNombreProducto;
            producto["CIDUNIDADBASE"] = idUnidad;
            producto["CCONTROLEXISTENCIA"] = astProducto.cControlExistencia.ToString();
            producto["CTIPOPRODUCTO"] = astProducto.cTipoProducto.ToString();
            producto["CFECHAALTAPRODUCTO"] = astProducto.cFechaAltaProducto;
            aIdProducto = TablasEmpresa.guardarProducto(producto);
            producto["CIDPRODUCTO"] = aIdProducto.ToString();
            empresa.productos[astProducto.cCodigoProducto] = producto;
            empresa.producto.mover(producto);
            return EXITO;
        }

        public static int fEditaProducto()
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : editar(empresa.producto);
        }

        public static int fSetDatoProducto(string aCampo, string aValor)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            if (string.Equals(aCampo, "CIDUNIDADBASE", StringComparison.OrdinalIgnoreCase) && empresa.buscarUnidadPorId(aValor) == null)
            {
                return UNIDAD_NO_EXISTE;
            }
            return asignar(empresa.producto, aCampo, aValor, "CNOMBREPRODUCTO", "CIDUNIDADBASE", "CCLAVESAT");
        }

        public static int fGuardaProducto()
        {
            int resultado = empresa == null ? EMPRESA_NO_ABIERTA : guardar(empresa.producto);
            if (resultado == EXITO)
            {
                TablasEmpresa.guardarProducto(empresa.producto.actual);
            }
            return resultado;
        }

        public static int fLeeDatoProducto(string aCampo, StringBuilder aValor, int aLen)
        {
            return empresa == null ? limpiar(aValor, EMPRESA_NO_ABIERTA) : leer(empresa.producto, aCampo, aValor, aLen);
        }

        public static int fBuscaUnidad(string aNombreUnidad)
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : buscar(empresa.unidad, empresa.unidades, aNombreUnidad, UNIDAD_NO_EXISTE);
        }

        public static int fLeeDatoUnidad(string aCampo, StringBuilder aValor, int aLen)
        {
            return empresa == null ? limpiar(aValor, EMPRESA_NO_ABIERTA) : leer(empresa.unidad, aCampo, aValor, aLen);
        }
        #endregion

        #region documentos
        public static int fBuscarDocumento(string aCodConcepto, string aSerie, string aFolio)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            empresa.documento.mover(null);
            double folio;
            if (!double.TryParse(aFolio, out folio))
            {
                return DATO_NO_VALIDO;
            }
            int resultado = buscarDocumento(aCodConcepto, aSerie, folio, out Documento documento);
            empresa.documento.mover(documento);
            return resultado;
        }

        public static int fAltaDocumento(ref int aIdDocumento, ref tDocumento astDocumento)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            Registro concepto = empresa.buscarConcepto(astDocumento.aCodConcepto);
            if (concepto == null)
            {
                return CONCEPTO_NO_EXISTE;
            }
            Registro cliente;
            if (!empresa.clientes.TryGetValue(astDocumento.aCodigoCteProv ?? "", out cliente))
            {
                return CLIENTE_NO_EXISTE;
            }
            DateTime fecha;
            if (astDocumento.aFolio <= 0 || !DateTime.TryParseExact(astDocumento.aFecha, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
            {
                return DATO_NO_VALIDO;
            }
            if (buscarDocumento(astDocumento.aCodConcepto, astDocumento.aSerie, astDocumento.aFolio, out _) == EXITO)
            {
                return CODIGO_DUPLICADO;
            }
            Documento documento = new Documento("CIDDOCUMENTO", "CSERIEDOCUMENTO", "CFOLIO", "CFECHA", "CRAZONSOCIAL", "CRFC", "CIDMONEDA",
                "CTIPOCAMBIO", "CSISTEMAORIGEN", "CTOTAL", "CMETODOPAG", "COBSERVACIONES", "CCANTPARCI", "CDESTINATARIO", "CCANCELADO");
            documento.concepto = concepto;
            documento.cliente = cliente;
            documento["CSERIEDOCUMENTO"] = astDocumento.aSerie;
            documento["CFOLIO"] = astDocumento.aFolio.ToString();
            aIdDocumento = TablasEmpresa.altaDocumento(documento);
            documento["CIDDOCUMENTO"] = aIdDocumento.ToString();
            documento["CFECHA"] = astDocumento.aFecha;
            documento["CRAZONSOCIAL"] = cliente["CRAZONSOCIAL"];
            documento["CRFC"] = cliente["CRFC"];
            documento["CIDMONEDA"] = astDocumento.aNumMoneda.ToString();
            documento["CTIPOCAMBIO"] = astDocumento.aTipoCambio.ToString();
            documento["CSISTEMAORIGEN"] = astDocumento.aSistemaOrigen.ToString();
            documento["CTOTAL"] = "0";
            documento["CCANCELADO"] = "0";
            empresa.documentos.Add(documento);
            empresa.documento.mover(documento);
            return EXITO;
        }

        public static int fEditarDocumento()
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            int resultado = validarModificable(empresa.documento.actual);
            return resultado != EXITO ? resultado : editar(empresa.documento);
        }

        public static int fSetDatoDocumento(string aCampo, string aValor)
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : asignar(empresa.documento, aCampo, aValor,
                "CMETODOPAG", "COBSERVACIONES", "CCANTPARCI", "CRAZONSOCIAL", "CDESTINATARIO");
        }

        public static int fGuardaDocumento()
        {
            return empresa == null ? EMPRESA_NO_ABIERTA : guardar(empresa.documento);
        }

        public static int fLeeDatoDocumento(string aCampo, StringBuilder aValor, int aLen)
        {
            return empresa == null ? limpiar(aValor, EMPRESA_NO_ABIERTA) : leer(empresa.documento, aCampo, aValor, aLen);
        }

        /// <summary>
        /// Quita el bloqueo de edición del documento posicionado: los cambios no guardados se descartan.
        /// </summary>
        public static int fDesbloqueaDocumento()
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            empresa.documento.edicion = null;
            return EXITO;
        }

        public static int fBorraDocumento()
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            Documento documento = empresa.documento.actual;
            if (documento == null)
            {
                return SIN_REGISTRO_ACTUAL;
            }
            if (documento.timbrado)
            {
                return DOCUMENTO_TIMBRADO;
            }
            TablasEmpresa.borrarDocumento(documento);
            empresa.documentos.Remove(documento);
            empresa.documento.mover(null);
            return EXITO;
        }

        public static int fCancelaDocumento()
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            Documento documento = empresa.documento.actual;
            if (documento == null)
            {
                return SIN_REGISTRO_ACTUAL;
            }
            if (documento.cancelado)
            {
                return DOCUMENTO_CANCELADO;
            }
            documento.cancelado = true;
            documento["CCANCELADO"] = "1";
            empresa.documento.edicion = null;
            return EXITO;
        }

        public static int fAltaMovimiento(int aIdDocumento, ref int aIdMovimiento, ref tMovimiento astMovimiento)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            Documento documento = empresa.documentos.Find(x => x["CIDDOCUMENTO"] == aIdDocumento.ToString());
            if (documento == null)
            {
                return DOCUMENTO_NO_EXISTE;
            }
            int resultado = validarModificable(documento);
            if (resultado != EXITO)
            {
                return resultado;
            }
            Registro producto;
            if (!empresa.productos.TryGetValue(astMovimiento.aCodProdSer ?? "", out producto))
            {
                return PRODUCTO_NO_EXISTE;
            }
            if (astMovimiento.aUnidades <= 0 || string.IsNullOrEmpty(astMovimiento.aCodAlmacen))
            {
                return DATO_NO_VALIDO;
            }
            Movimiento movimiento = new Movimiento
            {
                producto = producto,
                unidades = astMovimiento.aUnidades,
                precio = astMovimiento.aPrecio
            };
            documento.movimientos.Add(movimiento);
            documento["CTOTAL"] = Comprobante.total(documento).ToString();
            aIdMovimiento = TablasEmpresa.altaMovimiento(documento, movimiento);
            return EXITO;
        }

        /// <summary>
        /// Timbra el documento: le asigna su UUID y arma el XML del comprobante, que queda fijo desde entonces.
        /// </summary>
        public static int fEmitirDocumento(string aCodConcepto, string aNumSerie, double aFolio, string aPassword, string aArchivoAdicional)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            Documento documento;
            int resultado = buscarDocumento(aCodConcepto, aNumSerie, aFolio, out documento);
            if (resultado == EXITO)
            {
                resultado = validarModificable(documento);
            }
            if (resultado != EXITO)
            {
                return resultado;
            }
            if (documento.movimientos.Count == 0)
            {
                return DOCUMENTO_SIN_MOVIMIENTOS;
            }
            if (string.IsNullOrEmpty(documento["CRFC"]))
            {
                return DATO_NO_VALIDO;
            }
            // The UUID is made locally with Guid.NewGuid, and aPassword and aArchivoAdicional are
            // ignored. The CONTPAQi SDK stamps the document through a certification provider,
            // using the certificate password.
            documento.uuid = Guid.NewGuid().ToString().ToUpperInvariant();
            documento.fechaTimbrado = DateTime.Now;
            documento.xml = Comprobante.xml(empresa, documento);
            documento.timbrado = true;
            return EXITO;
        }

        /// <summary>
        /// Escribe el XML (aFormato 0) o el PDF (aFormato 1) del documento timbrado en
        /// "&lt;ruta de la empresa&gt;\XML_SDK\&lt;serie&gt;&lt;folio&gt;", donde FacturaService los busca.
        /// </summary>
        public static int fEntregEnDiscoXML(string aCodConcepto, string aNumSerie, double aFolio, int aFormato, string aFormatoAmig)
        {
            if (empresa == null)
            {
                return EMPRESA_NO_ABIERTA;
            }
            Documento documento;
            int resultado = buscarDocumento(aCodConcepto, aNumSerie, aFolio, out documento);
            if (resultado != EXITO)
            {
                return resultado;
            }
            if (!documento.timbrado)
            {
                return DOCUMENTO_NO_TIMBRADO;
            }
            if (aFormato != 0 && aFormato != 1)
            {
                return DATO_NO_VALIDO;
            }
            string ruta = empresa.ruta + "\\XML_SDK\\" + documento["CSERIEDOCUMENTO"] + documento["CFOLIO"];
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ruta));
                if (aFormato == 0)
                {
                    File.WriteAllText(ruta + ".xml", documento.xml, new UTF8Encoding(false));
                }
                else
                {
                    // aFormatoAmig is ignored, so the PDF follows no template. In the CONTPAQi SDK
                    // that argument names the friendly-format file used to render the PDF.
                    File.WriteAllBytes(ruta + ".pdf", Comprobante.pdf(empresa, documento));
                }
            }
            catch (Exception)
            {
                return ERROR_ARCHIVO;
            }
            return EXITO;
        }

        private static int buscarDocumento(string codConcepto, string serie, double folio, out Documento documento)
        {
            documento = null;
            if (empresa.buscarConcepto(codConcepto) == null)
            {
                return CONCEPTO_NO_EXISTE;
            }
            documento = empresa.documentos.Find(x => string.Equals(x.concepto["CCODIGOCONCEPTO"], codConcepto, StringComparison.OrdinalIgnoreCase)
                && string.Equals(x["CSERIEDOCUMENTO"], serie ?? "", StringComparison.OrdinalIgnoreCase)
                && x["CFOLIO"] == folio.ToString());
            if (documento == null)
            {
                return DOCUMENTO_NO_EXISTE;
            }
            return EXITO;
        }

        private static int validarModificable(Documento documento)
        {
            if (documento == null)
            {
                return SIN_REGISTRO_ACTUAL;
            }
            if (documento.cancelado)
            {
                return DOCUMENTO_CANCELADO;
            }
            if (documento.timbrado)
            {
                return DOCUMENTO_TIMBRADO;
            }
            return EXITO;
        }
        #endregion

        #region registros
        private static int buscar(Posicion<Registro> posicion, Dictionary<string, Registro> tabla, string clave, int noExiste)
        {
            Registro registro;
            tabla.TryGetValue(clave ?? "", out registro);
            posicion.mover(registro);
            return registro == null ? noExiste : EXITO;
        }

        private static int editar<T>(Posicion<T> posicion) where T : Registro
        {
            if (posicion.actual == null)
            {
                return SIN_REGISTRO_ACTUAL;
            }
            posicion.edicion = new Dictionary<string, string>(posicion.actual.campos, StringComparer.OrdinalIgnoreCase);
            return EXITO;
        }

        private static int asignar<T>(Posicion<T> posicion, string campo, string valor, params string[] modificables) where T : Registro
        {
            if (posicion.edicion == null)
            {
                return NO_EN_EDICION;
            }
            if (Array.FindIndex(modificables, x => string.Equals(x, campo, StringComparison.OrdinalIgnoreCase)) < 0)
            {
                return CAMPO_NO_VALIDO;
            }
            posicion.edicion[campo] = valor ?? "";
            return EXITO;
        }

        private static int guardar<T>(Posicion<T> posicion) where T : Registro
        {
            if (posicion.edicion == null)
            {
                return NO_EN_EDICION;
            }
            foreach (KeyValuePair<string, string> campo in posicion.edicion)
            {
                posicion.actual[campo.Key] = campo.Value;
            }
            posicion.edicion = null;
            return EXITO;
        }

        private static int leer<T>(Posicion<T> posicion, string campo, StringBuilder valor, int longitud) where T : Registro
        {
            valor.Clear();
            if (posicion.actual == null)
            {
                return SIN_REGISTRO_ACTUAL;
            }
            return leerCampo(posicion.actual, campo, valor, longitud);
        }

        private static int leerCampo(Registro registro, string campo, StringBuilder valor, int longitud)
        {
            string dato;
            if (campo == null || !registro.campos.TryGetValue(campo, out dato))
            {
                return limpiar(valor, CAMPO_NO_VALIDO);
            }
            escribir(valor, dato, longitud);
            return EXITO;
        }

        private static int limpiar(StringBuilder valor, int resultado)
        {
            valor.Clear();
            return resultado;
        }

        /// <summary>
        /// Deja el texto en el buffer del llamador, cortado a longitud - 1 caracteres (0: sin límite).
        /// </summary>
        private static void escribir(StringBuilder buffer, string texto, int longitud)
        {
            texto = texto ?? "";
            if (longitud > 0 && texto.Length > longitud - 1)
            {
                texto = texto.Substring(0, longitud - 1);
            }
            buffer.Clear();
            buffer.Append(texto);
        }
        #endregion
    }
}
