/*
 * Builds the program's fixed lookup data as new lists: dropdown catalogs, permission code sets,
 * payroll concept codes, and per-branch database connection strings. Nothing is cached. Every call
 * allocates a new list with new elements, so a caller may sort, filter or append to the result
 * without affecting any later call. The branch ids in catalogoSucursales are the same numeric keys
 * used by catalogoConexiones and conexionStringSql. Only catalogoConexiones reads configuration,
 * taking its environment name from AppSettings. conexionStringSql receives its environment name
 * from the caller instead.
 */
using System.Collections.Generic;
using System.Configuration;

using Common.Catalogs;
using Common.Entities;
using Common.FacturacionCommon;

namespace Common.Utils
{
    /// <summary>
    /// Stateless static holder: it has no fields, so calls can be made in any order and from any
    /// thread without coordination.
    /// </summary>
    public static class Listas
    {
        /// <summary>
        /// Person-type dropdown source. Its keys are text codes rather than numbers, so its
        /// placeholder row uses a text key instead of the -1 seen in the numeric catalogs.
        /// </summary>
        public static List<CatalogoTipoPersona> catalogoTipoPersona()
        {
            // The placeholder row comes first, so a control bound to this list shows it at index 0
            // until the user picks a real entry.
            List<CatalogoTipoPersona> lstTipoPersona = new List<CatalogoTipoPersona>()
            {
                new CatalogoTipoPersona{ tipoPersona = "", descripcion = "SELECCIONE..." },
                new CatalogoTipoPersona { tipoPersona = "F", descripcion = "FÍSICA"},
                new CatalogoTipoPersona { tipoPersona = "M", descripcion = "MORAL" }
            };
            return lstTipoPersona;
        }

        /// <summary>
        /// Product-availability catalog: a -1 placeholder, then three real entries with ids 1 to 3.
        /// </summary>
        public static List<CatalogoDisponibilidadProducto> catalogoDisponibilidadProducto()
        {
            // Ids are assigned by hand. A new entry needs the next unused id, and an existing id
            // must not be renumbered, since stored records may hold it.
            List<CatalogoDisponibilidadProducto> lstDisponibilidadProducto = new List<CatalogoDisponibilidadProducto>()
            {
                new CatalogoDisponibilidadProducto { idDisponibilidadProducto = -1, descripcion = "SELECCIONE..." },
                new CatalogoDisponibilidadProducto { idDisponibilidadProducto = 1, descripcion = "SIEMPRE DISPONILBE"},
                new CatalogoDisponibilidadProducto { idDisponibilidadProducto = 2, descripcion = "SOBRE PEDIDO" },
                new CatalogoDisponibilidadProducto { idDisponibilidadProducto = 3, descripcion = "NO SE MANEJA" }
            };
            return lstDisponibilidadProducto;
        }

        /// <summary>
        /// Country catalog with a single real entry and no placeholder row. A control bound to it
        /// therefore has a real country selected from the start.
        /// </summary>
        public static List<Pais> catalogoPais()
        {
            List<Pais> lstPais = new List<Pais>
            {
                new Pais { idPais = 1, descripcion = "MEXICO" }
            };
            return lstPais;
        }

        /// <summary>
        /// Vehicle-type catalog: the -1 placeholder followed by contiguous ids 1 to 9.
        /// </summary>
        public static List<CatalogoTipoCamion> catalogoTipoCamion()
        {
            // Callers can tell whether a real type was chosen by checking idTipo > 0, since only
            // the placeholder row uses -1.
            List<CatalogoTipoCamion> lstTipoCamion = new List<CatalogoTipoCamion>()
            {
                new CatalogoTipoCamion { idTipo = -1, descripcion = "SELECCIONE..." },
                new CatalogoTipoCamion { idTipo = 1, descripcion = "PICKUP" },
                new CatalogoTipoCamion { idTipo = 2, descripcion = "VOLTEO" },
                new CatalogoTipoCamion { idTipo = 3, descripcion = "TRAILER" },
                new CatalogoTipoCamion { idTipo = 4, descripcion = "PLATAFORMA" },
                new CatalogoTipoCamion { idTipo = 5, descripcion = "MONTACARGAS" },
                new CatalogoTipoCamion { idTipo = 6, descripcion = "MINICARGADOR" },
                new CatalogoTipoCamion { idTipo = 7, descripcion = "REMOLQUE" },
                new CatalogoTipoCamion { idTipo = 8, descripcion = "RETRO" },
                new CatalogoTipoCamion { idTipo = 9, descripcion = "CARRO" }
            };
            return lstTipoCamion;
        }

        /// <summary>
        /// Fuel-type catalog with the -1 placeholder and ids 1 to 3.
        /// </summary>
        public static List<CatalogoCombustibleCamion> catalogoCombustibleCamion()
        {
            List<CatalogoCombustibleCamion> lstCombustibleCamion = new List<CatalogoCombustibleCamion>()
            {
                new CatalogoCombustibleCamion { idCombustible = -1, descripcion = "SELECCIONE..." },
                new CatalogoCombustibleCamion { idCombustible = 1, descripcion = "GASOLINA" },
                new CatalogoCombustibleCamion { idCombustible = 2, descripcion = "DIESEL" },
                new CatalogoCombustibleCamion { idCombustible = 3, descripcion = "GAS" }
            };
            return lstCombustibleCamion;
        }

        /// <summary>
        /// Vehicle status catalog. It has only two real states plus the -1 placeholder, so any
        /// other stored id has no label here.
        /// </summary>
        public static List<CatalogoEstatusCamion> catalogoEstatusCamion()
        {
            List<CatalogoEstatusCamion> lstEstatusCamion = new List<CatalogoEstatusCamion>()
            {
                new CatalogoEstatusCamion { idEstatus = -1, descripcion = "SELECCIONE..." },
                new CatalogoEstatusCamion { idEstatus = 1, descripcion = "OPERACIÓN" },
                new CatalogoEstatusCamion { idEstatus = 2, descripcion = "REPARACIÓN" }
            };
            return lstEstatusCamion;
        }
        /// <summary>
        /// Remission-type catalog: the -1 placeholder and four real kinds, ids 1 to 4.
        /// </summary>
        public static List<CatalogoTipoRemision> catalogoTipoRemision()
        {
            List<CatalogoTipoRemision> lstTipoRemision = new List<CatalogoTipoRemision>()
            {
                new CatalogoTipoRemision { idTipo = -1, descripcion = "SELECCIONE..." },
                new CatalogoTipoRemision { idTipo = 1, descripcion = "PEDIDO" },
                new CatalogoTipoRemision { idTipo = 2, descripcion = "CRÉDITO" },
                new CatalogoTipoRemision { idTipo = 3, descripcion = "NOTA SIN ENVÍO" },
                new CatalogoTipoRemision { idTipo = 4, descripcion = "CLIENTE SE LO LLEVA" }
            };
            return lstTipoRemision;
        }
        /// <summary>
        /// Print-element catalog pairing a numeric id with a text key rather than a human-readable
        /// label. The -1 placeholder is followed by contiguous ids 1 to 14.
        /// </summary>
        public static List<CatalogoElementosImpresion> catalogoElementoImpresion()
        {
            // Unlike the other catalogs, the text lives in elementoImpresion, not descripcion, so
            // binding code must name that property as its display member.
            List<CatalogoElementosImpresion> lstElementosImpresion = new List<CatalogoElementosImpresion>()
            {
                new CatalogoElementosImpresion { idElementoImpresion = -1, elementoImpresion = "SELECCIONE..."  },
                new CatalogoElementosImpresion { idElementoImpresion = 1, elementoImpresion = "impresoraTicket"  },
                new CatalogoElementosImpresion { idElementoImpresion = 2, elementoImpresion = "impresoraRemision"  },
                new CatalogoElementosImpresion { idElementoImpresion = 3, elementoImpresion = "impresoraOrden" },
                new CatalogoElementosImpresion { idElementoImpresion = 4, elementoImpresion = "impresoraTraspaso" },
                new CatalogoElementosImpresion { idElementoImpresion = 5, elementoImpresion = "impresoraRequisicion"  },
                new CatalogoElementosImpresion { idElementoImpresion = 6, elementoImpresion = "impresoraUsoInterno"  },
                new CatalogoElementosImpresion { idElementoImpresion = 7, elementoImpresion = "impresoraVales"  },
                new CatalogoElementosImpresion { idElementoImpresion = 8, elementoImpresion = "impresoraFrentes"  },
                new CatalogoElementosImpresion { idElementoImpresion = 9, elementoImpresion = "impresoraReportes"  },
                new CatalogoElementosImpresion { idElementoImpresion = 10, elementoImpresion = "impresoraRetiros"  },
                new CatalogoElementosImpresion { idElementoImpresion = 11, elementoImpresion = "impresoraAdquisicion"  },
                new CatalogoElementosImpresion { idElementoImpresion = 12, elementoImpresion = "impresoraNomina"  },
                new CatalogoElementosImpresion { idElementoImpresion = 13, elementoImpresion = "impresoraDiaExtra"  },
                new CatalogoElementosImpresion { idElementoImpresion = 14, elementoImpresion = "impresoraTransferencias"  }
            };
            return lstElementosImpresion;
        }

        /// <summary>
        /// Shipping-mode catalog. Each entry carries two texts: an upper-case descripcion for lists
        /// and a mixed-case leyendaModoEnvio.
        /// </summary>
        public static List<CatalogoModoEnvio> catalogoModoEnvio()
        {
            // The placeholder's leyendaModoEnvio is an empty string, so code that reads the legend
            // of an unselected mode gets empty text rather than null.
            List<CatalogoModoEnvio> lstModoEnvio = new List<CatalogoModoEnvio>()
            {
                new CatalogoModoEnvio { idModoEnvio = -1, descripcion = "SELECCIONE...", leyendaModoEnvio= "" },
                new CatalogoModoEnvio { idModoEnvio = 1, descripcion = "POR COBRAR", leyendaModoEnvio= "Por Cobrar" },
                new CatalogoModoEnvio { idModoEnvio = 2, descripcion = "PAGO PARCIAL", leyendaModoEnvio= "Pago Parcial" },
                new CatalogoModoEnvio { idModoEnvio = 3, descripcion = "PAGADO", leyendaModoEnvio= "Pagado" },
                new CatalogoModoEnvio { idModoEnvio = 4, descripcion = "POR FIRMA", leyendaModoEnvio= "Firma" }
            };
            return lstModoEnvio;
        }

        /// <summary>
        /// Fixed set of product codes, returned as strings. Membership is a textual comparison, so
        /// "999999" and "9999999" are distinct entries, and a numeric value with leading zeros or
        /// spaces would not match.
        /// </summary>
        public static List<string> productosEnvio()
        {
            List<string> lstProductosEnvio = new List<string>()
            {
                "999999",
                "9999999",
                "99999999",
                "999999999"
            };
            return lstProductosEnvio;
        }
        /// <summary>
        /// Year selector for payroll with no placeholder. Each entry stores the same year as the
        /// numeric id and as its text description.
        /// </summary>
        public static List<CatalogoGenerico> listaAnioNomina()
        {
            // The range is fixed, so a year outside it cannot be selected until a new entry is
            // added here.
            List<CatalogoGenerico> lstAnio = new List<CatalogoGenerico>()
            {
                new CatalogoGenerico { idCatalogoGenerico = 2023, descripcion = "2023" },
                new CatalogoGenerico { idCatalogoGenerico = 2024, descripcion = "2024" },
                new CatalogoGenerico { idCatalogoGenerico = 2025, descripcion = "2025" },
                new CatalogoGenerico { idCatalogoGenerico = 2026, descripcion = "2026" },
                new CatalogoGenerico { idCatalogoGenerico = 2027, descripcion = "2027" }
            };

            return lstAnio;
        }

        /// <summary>
        /// Document-scope catalog for reports: the -1 placeholder, then ids 1 and 2 for the single
        /// kinds and id 3 for both together.
        /// </summary>
        public static List<CatalogoElementoReporte> catalogoElementoReporte()
        {
            List<CatalogoElementoReporte> lstElementoReporte = new List<CatalogoElementoReporte>()
            {
                new CatalogoElementoReporte { idDocumento = -1, descripcion = "SELECCIONE..." },
                new CatalogoElementoReporte { idDocumento = 1, descripcion = "TICKETS" },
                new CatalogoElementoReporte { idDocumento = 2, descripcion = "REMISIONES" },
                new CatalogoElementoReporte { idDocumento = 3, descripcion = "AMBAS" }
            };
            return lstElementoReporte;
        }

        /// <summary>
        /// Equipment-type catalog: the -1 placeholder and ids 1 to 4. Descriptions here are mixed
        /// case, unlike the upper-case catalogs above.
        /// </summary>
        public static List<CatalogoTipoEquipo> catalogoTipoEquipo()
        {
            // The trailing comma after the last element is legal in a C# collection initializer
            // and adds no extra entry.
            List<CatalogoTipoEquipo> lstCatalogoTipoEquipo = new List<CatalogoTipoEquipo>()
            {
                new CatalogoTipoEquipo { idTipo = -1, descripcion = "SELECCIONE..." },
                new CatalogoTipoEquipo    { idTipo = 1, descripcion = "Servidor" },
                new CatalogoTipoEquipo    { idTipo = 2, descripcion = "Caja" },
                new CatalogoTipoEquipo    { idTipo = 3, descripcion = "Ventas/Cobros" },
                new CatalogoTipoEquipo    { idTipo = 4, descripcion = "Ventas" },
            };
            return lstCatalogoTipoEquipo;
        }


        /// <summary>
        /// Branch catalog shared by the screens. The optional flag changes only the text of the
        /// first row: with promociones true it reads "TODAS", otherwise "SELECCIONE...". Its id
        /// stays -1 either way.
        /// </summary>
        public static List<CatalogoGenerico> catalogoSucursales(bool promociones = false)
        {
            // For example, catalogoSucursales(true)[0] has idCatalogoGenerico -1 and descripcion
            // "TODAS". A caller treating -1 as "all branches" and one treating it as "nothing
            // chosen" both key on the same id. Real branch ids are six-digit numbers that must
            // match the idSucursal keys in catalogoConexiones and the cases in conexionStringSql.
            List<CatalogoGenerico> catalogoSucursales = new List<CatalogoGenerico>()
            {
                new CatalogoGenerico { idCatalogoGenerico = -1, descripcion = promociones ? "TODAS" : "SELECCIONE..."  },
                new CatalogoGenerico { idCatalogoGenerico = 100010, descripcion = "Miguel Aleman" },
                new CatalogoGenerico { idCatalogoGenerico = 100020, descripcion = "Huinala" },
                new CatalogoGenerico { idCatalogoGenerico = 100030, descripcion = "El Triunfo" },
                new CatalogoGenerico { idCatalogoGenerico = 100040, descripcion = "Super Cedis" },
                new CatalogoGenerico { idCatalogoGenerico = 100050, descripcion = "Quaverix Acapulco" },
                new CatalogoGenerico { idCatalogoGenerico = 100060, descripcion = "Quaverix Los Vitrales" },
                new CatalogoGenerico { idCatalogoGenerico = 100070, descripcion = "Quaverix Concordia" },
                new CatalogoGenerico { idCatalogoGenerico = 100080, descripcion = "Quaverix Cumbres" },
                new CatalogoGenerico { idCatalogoGenerico = 100090, descripcion = "Quaverix Juarez" },
                new CatalogoGenerico { idCatalogoGenerico = 101010, descripcion = "Quaverix Santa María" },
                new CatalogoGenerico { idCatalogoGenerico = 101020, descripcion = "Quaverix Valle Verde" }
            };

            return catalogoSucursales;
        }

        /// <summary>
        /// Permission codes for the default profile. Each string includes its own surrounding
        /// single quotes, so a comparison against a bare code such as MNU_ARCH will not match
        /// unless the quotes are stripped or added.
        /// </summary>
        public static List<string> permisosDefaultUsuario()
        {
            // The order of the entries carries no meaning for a List.Contains lookup. Entries are
            // grouped only for reading.
            List<string> permisosDefault = new List<string>()
            {
                "'MNU_ARCH'",
                "'MNU_ARCH_SALIR'",
                "'MNU_VENT'",
                "'MNU_VENT_PEDIDO'",
                "'MNU_VENT_PRESUPUESTO'",
                "'MNU_VENT_TICKET'",
                "'MNU_VENT_TABLERO'",
                "'MNU_CATA'",
                "'MNU_CATA_CLIENTE'",
                "'MNU_CATA_PRODUCTO'",
                "'MNU_CATA_COLONIA'",
                "'MNU_INVE'",
                "'MNU_INVE_REQUISICION'",
                "'MNU_REPO'",
                "'MNU_REPO_VENTAS'",
                "'MNU_REPO_PEDIDOSCLIE'",
                "'VEN_TICKETS_CONVERT'",
                "'VEN_REM_COTIZA'",
                "'VEN_REM_GEN_REM'",
                "'VEN_REM_IMPRIMIR'",
                "'VEN_CLI_NUEVO'",
                "'VEN_CLI_EDITAR'",
                "'VEN_CLI_DIRECCION'",
                "'VEN_CLI_TELEFONO'",
                "'VEN_FLU_VENT'"
            };
            return permisosDefault;
        }

        /// <summary>
        /// Permission codes for a store-manager profile, quoted the same way as
        /// permisosDefaultUsuario. It repeats most of the default entries and adds sales, finance,
        /// inventory, invoicing and document-output codes.
        /// </summary>
        public static List<string> permisosEncargadoQuaverix()
        {
            // This list is not a strict superset of the default list: the default profile's
            // inventory requisition code is absent here. Adding or removing a code in one method
            // does not change the other.
            List<string> permisosEncargado = new List<string>()
            {
                "'MNU_ARCH'",
                "'MNU_ARCH_SALIR'",
                "'MNU_VENT'",
                "'MNU_VENT_PEDIDO'",
                "'MNU_VENT_PRESUPUESTO'",
                "'MNU_VENT_TICKET'",
                "'MNU_VENT_TABLERO'",
                "'MNU_CATA'",
                "'MNU_CATA_CLIENTE'",
                "'MNU_CATA_PRODUCTO'",
                "'MNU_CATA_COLONIA'",
                "'MNU_REPO'",
                "'MNU_REPO_VENTAS'",
                "'MNU_REPO_PEDIDOSCLIE'",
                "'VEN_TICKETS_CONVERT'",
                "'VEN_REM_COTIZA'",
                "'VEN_REM_GEN_REM'",
                "'VEN_REM_IMPRIMIR'",
                "'VEN_CLI_NUEVO'",
                "'VEN_CLI_EDITAR'",
                "'VEN_CLI_DIRECCION'",
                "'VEN_CLI_TELEFONO'",
                "'VEN_FLU_VENT'",

                "'MNU_VENT_TRASPASO'",
                "'MNU_VENT_DEVOLUCION'",
                "'MNU_VENT_INVE_BER'",

                "'MNU_FINA'",
                "'MNU_FINA_VALES'",

                "'MNU_INVE'",
                "'MNU_INVE_ORDENCOMPRA'",
                "'MNU_INVE_ORDENTRASPA'",

                "'MNU_REPO_CANCELACION'",
                "'MNU_REPO_DEMOVIMIENT'",


                "'MNU_FACT'",
                "'MNU_FACT_FACTURAS'",
                "'MNU_FACT_DATOS'",
                "'VEN_TICKETS_PAGAR'",
                "'VEN_REM_PAGAR'",
                "'VEN_REM_PDF'",
                "'VEN_PROD_ZONA'",
                "'VEN_PROD_VER_EXISTEN'",
                "'VEN_TRAS_IMPRIME'",
                "'VEN_TRAS_PDF'",
                "'VEN_TRAS_CANCEL'",
                "'VEN_ORDEN_IMPRIME'",
                "'VEN_ORDEN_PDF'",
                "'VEN_ORDEN_CANCEL'",
                "'VEN_ORDEN_REIMPR'",
                "'VEN_TRAS_REIMPR'",
                "'VEN_ORDEN_SURTIR'",

                "'VEN_CFDI_GENERAR'",
                "'VEN_CFDI_ENVI_DOC'",
                "'VEN_CFDI_VER_DOC'"

            };
            return permisosEncargado;
        }
        /// <summary>
        /// Profile names for a selector. The first string is a placeholder, so index 0 means no
        /// profile chosen, and the real names start at index 1.
        /// </summary>
        public static List<string> permisosUsuario()
        {
            List<string> usuarios = new List<string>()
            {
                "Seleccione...",
                "DEFAULT",
                "USUARIO",
                "ENCARGADO_QUAVERIX"
            };
            return usuarios;
        }

        /// <summary>
        /// CFDI versions offered as text. They are kept as strings so that "4.0" keeps its trailing
        /// zero and compares exactly against stored version strings.
        /// </summary>
        public static List<string> versionCFDI()
        {
            List<string> version = new List<string>()
            {
                "3.3",
                "4.0"
            };
            return version;
        }
        /// <summary>
        /// Currency catalog whose moneda field holds a numeric code as text ("1", "2") rather than
        /// a currency symbol, so lookups must compare against those strings.
        /// </summary>
        public static List<CfdiMoneda> catalogoMonedasContpaqi()
        {
            // No placeholder row is included, so the first currency is preselected when the list
            // is bound.
            List<CfdiMoneda> monedas = new List<CfdiMoneda>()
            {
                new CfdiMoneda(){moneda = "1", descripcion = "Peso Mexicano"},
                new CfdiMoneda(){moneda = "2", descripcion = "Dólar Americano"}
            };

            return monedas;
        }

        /// <summary>
        /// Generic taxpayer ids, held as a list so that more can be added without changing callers
        /// that test membership.
        /// </summary>
        public static List<string> rfcGenericos()
        {
            List<string> generico = new List<string>()
            {
                "XAXX010101000"   
            };
            return generico;
        }

        /// <summary>
        /// Payment-method ids, held as ints rather than strings, so callers compare them against a
        /// numeric method id.
        /// </summary>
        public static List<int> formasPagoValidacionExcedente()
        {
            List<int> formasPago = new List<int>()
            {
                2,  //CHEQUE
                3    //TRANSFERENCIA
            };
            return formasPago;
        }

        /// <summary>
        /// Payroll concept codes are three-digit, zero-padded strings. A value such as "7" or "20"
        /// will not match "007" or "020".
        /// </summary>
        public static List<string> conceptosUnicosPorSemana() {
            // Built with Add calls rather than an initializer. The result is the same list, in
            // insertion order.
            List<string> conceptos = new List<string>();
            conceptos.Add("001");   //PAGO FALTA
            conceptos.Add("002");   //VIATICO
            conceptos.Add("007");   //AGUINALDO
            conceptos.Add("020");   //REEMBOLSO DIA 10

            return conceptos;
        }

        /// <summary>
        /// Another concept-code set. It overlaps conceptosUnicosPorSemana on "001" and "002", so a
        /// code can belong to several of these sets at once, and each check is independent.
        /// </summary>
        public static List<string> conceptosSinPeriodos()
        {
            List<string> conceptos = new List<string>();
            conceptos.Add("001");   //PAGO FALTA
            conceptos.Add("002");   //VIATICO
            conceptos.Add("003");   //BONO
            conceptos.Add("004");   //JUICIO LABORAL

            return conceptos;
        }

        /// <summary>
        /// Concept codes in this set are not in numeric order. Since membership is tested by value,
        /// the order has no effect on the result.
        /// </summary>
        public static List<string> conceptosAprobados()
        {
            List<string> conceptos = new List<string>() 
            {
                "007", //AGUINALDO
                "008", //PTU
                "005", //ACCIDENTE
                "010", //PERMISO CONDI
                "012", //APOYO EVENTOS
                "014", //BONO CUMPLE
                "019", //RETENCION
                "026"  //GASTOS MEDICOS
            };
            return conceptos;
        }

        /// <summary>
        /// Concept codes listed here. "019" also appears in conceptosAprobados, so one concept can
        /// satisfy both checks.
        /// </summary>
        public static List<string> conceptosModificarMonto() {
            List<string> conceptos = new List<string>()
            {
                "015", //RECUPERACION DIA 10
                "019"  //RETENCION
            };
            return conceptos;
        }

        /// <summary>
        /// Returns the database connection catalog for the environment named by the AppSettings key
        /// "ambiente". Each list has 13 entries keyed by idSucursal: the branch ids of
        /// catalogoSucursales plus the extra keys 999999 and 888888.
        /// </summary>
        public static List<CatalogoConexiones> catalogoConexiones()
        {
            // If the key is absent, the AppSettings indexer returns null and ToString throws
            // NullReferenceException, so the key must be configured before the first call.
            string ambiente = System.Configuration.ConfigurationManager.AppSettings["ambiente"].ToString();
            // This list is what the method returns for any value other than the three names tested
            // below, for example "DEV" or a differently cased "pruebas". It matches the PRUEBAS
            // list except for the databases of 100020 and 100030 and the description of 100040, so
            // an edit to one does not carry over to the other.
            List<CatalogoConexiones> lstConexiones = new List<CatalogoConexiones>()
            {
                new CatalogoConexiones{ idSucursal = 999999, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_errores_ma_internet;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas Internet]"},
                new CatalogoConexiones{ idSucursal = 100010, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_errores_ma;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas MA]"},
                new CatalogoConexiones{ idSucursal = 100020, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_hn;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas HN]"},
                new CatalogoConexiones{ idSucursal = 100030, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tr;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TR]"},
                new CatalogoConexiones{ idSucursal = 100040, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_sc;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas SC]"},
                new CatalogoConexiones{ idSucursal = 100050, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_triunfo_2;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TU]"},
                new CatalogoConexiones{ idSucursal = 100060, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TV]"},
                new CatalogoConexiones{ idSucursal = 100070, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_concordia;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TC]"},
                new CatalogoConexiones{ idSucursal = 100080, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tcu;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TCU]"},
                new CatalogoConexiones{ idSucursal = 100090, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tj;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TJ]"},
                new CatalogoConexiones{ idSucursal = 101010, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_sm;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas SM]"},
                new CatalogoConexiones{ idSucursal = 101020, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tvv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas VV]"},
                new CatalogoConexiones{ idSucursal = 888888, valor = "server=203.0.113.10;User Id=usrerrores;Persist Security Info=True;database=errores;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Reportes]"}
            };

            // The three checks are separate if statements, not else-if branches. String.Equals
            // here is ordinal and case-sensitive, so at most one of them matches and replaces the
            // whole list.
            if (ambiente.Equals("PRUEBAS"))
            {
                // Every entry shares the same connection-string options. With pooling=false, each
                // open creates a new physical connection instead of reusing one from a pool.
                lstConexiones = new List<CatalogoConexiones>()
                {
                    new CatalogoConexiones{ idSucursal = 999999, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_errores_ma_internet;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas Internet]"},
                    new CatalogoConexiones{ idSucursal = 100010, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_errores_ma;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas MA]"},
                    new CatalogoConexiones{ idSucursal = 100020, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_errores_hn;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas HN]"},
                    new CatalogoConexiones{ idSucursal = 100030, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_errores_tr;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TR]"},
                    new CatalogoConexiones{ idSucursal = 100040, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_sc;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas PRUEBAS SC]"},
                    new CatalogoConexiones{ idSucursal = 100050, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_triunfo_2;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TU]"},
                    new CatalogoConexiones{ idSucursal = 100060, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TV]"},
                    new CatalogoConexiones{ idSucursal = 100070, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_concordia;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TC]"},
                    new CatalogoConexiones{ idSucursal = 100080, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tcu;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TCU]"},
                    new CatalogoConexiones{ idSucursal = 100090, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tj;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas TJ]"},
                    new CatalogoConexiones{ idSucursal = 101010, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_sm;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas SM]"},
                    new CatalogoConexiones{ idSucursal = 101020, valor = "server=db-dev.example;User Id=root;Persist Security Info=True;database=pv_tvv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Pruebas VV]"},
                    new CatalogoConexiones{ idSucursal = 888888, valor = "server=203.0.113.10;User Id=usrerrores;Persist Security Info=True;database=errores;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Reportes]"}
                };
            }
            // Production list. It keeps the same 13 keys, so lookups by idSucursal behave the same
            // in every environment and only the target server and database change.
            if (ambiente.Equals("PROD"))
            {
                // Several branches point to the same server and database name here, so two ids can
                // resolve to an identical connection string while keeping different descriptions.
                lstConexiones = new List<CatalogoConexiones>()
                {
                    new CatalogoConexiones{ idSucursal = 999999, valor = "server=203.0.113.10;User Id=usrpvint;Persist Security Info=True;database=pv_internet;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Internet]"},
                    new CatalogoConexiones{ idSucursal = 100010, valor = "server=srv-ma.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción MA]"},
                    new CatalogoConexiones{ idSucursal = 100020, valor = "server=srv-local.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción HN]"},
                    new CatalogoConexiones{ idSucursal = 100030, valor = "server=srv-local.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TR]"},
                    new CatalogoConexiones{ idSucursal = 100040, valor = "server=srv-local.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción SC]"},
                    new CatalogoConexiones{ idSucursal = 100050, valor = "server=srv-tu.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TU]"},
                    new CatalogoConexiones{ idSucursal = 100060, valor = "server=srv-tv.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TV]"},
                    new CatalogoConexiones{ idSucursal = 100070, valor = "server=srv-tc.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TC]"},
                    new CatalogoConexiones{ idSucursal = 100080, valor = "server=srv-tl.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TL]"},
                    new CatalogoConexiones{ idSucursal = 100090, valor = "server=srv-tj.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TJ]"},
                    new CatalogoConexiones{ idSucursal = 101010, valor = "server=srv-sm.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción SM]"},
                    new CatalogoConexiones{ idSucursal = 101020, valor = "server=srv-vv.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción VV]"},
                    new CatalogoConexiones{ idSucursal = 888888, valor = "server=203.0.113.10;User Id=usrerrores;Persist Security Info=True;database=errores;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Reportes]"}
                };
            }

            // Differs from the PROD list for some branches, such as 100040, whose description
            // reads "Internet SC". Changing a server in one of the two lists does not update the
            // other.
            if (ambiente.Equals("INTERNET"))
            {
                lstConexiones = new List<CatalogoConexiones>()
                {
                    new CatalogoConexiones{ idSucursal = 999999, valor = "server=203.0.113.10;User Id=usrpvint;Persist Security Info=True;database=pv_internet;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Internet]"},
                    new CatalogoConexiones{ idSucursal = 100010, valor = "server=srv-ma.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Produccion MA]"},
                    new CatalogoConexiones{ idSucursal = 100020, valor = "server=srv-local.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Produccion HN]"},
                    new CatalogoConexiones{ idSucursal = 100030, valor = "server=srv-local.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Produccion TR]"},
                    new CatalogoConexiones{ idSucursal = 100040, valor = "server=203.0.113.10;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Internet SC]"},
                    new CatalogoConexiones{ idSucursal = 100050, valor = "server=srv-local.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Produccion TU]"},
                    new CatalogoConexiones{ idSucursal = 100060, valor = "server=srv-tv.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Produccion TV]"},
                    new CatalogoConexiones{ idSucursal = 100070, valor = "server=srv-tc.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TC]"},
                    new CatalogoConexiones{ idSucursal = 100080, valor = "server=srv-tl.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TL]"},
                    new CatalogoConexiones{ idSucursal = 100090, valor = "server=c;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción TJ]"},
                    new CatalogoConexiones{ idSucursal = 101010, valor = "server=srv-sm.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción SM]"},
                    new CatalogoConexiones{ idSucursal = 101020, valor = "server=srv-vv.example;User Id=usrpv;Persist Security Info=True;database=pv;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Producción VV]"},
                    new CatalogoConexiones{ idSucursal = 888888, valor = "server=203.0.113.10;User Id=usrerrores;Persist Security Info=True;database=errores;Password=YOUR_PASSWORD;pooling=false;convert zero datetime=True" ,descripcion = " - [Reportes]"}
                };
            }

            // The returned list is newly built, so callers may remove or reorder entries without
            // affecting the next call.
            return lstConexiones;
        }

        /// <summary>
        /// Selects a SQL Server connection for a branch id given as text. The environment name
        /// comes from the caller, not from configuration, and the result is a single entry rather
        /// than a list.
        /// </summary>
        public static CatalogoConexiones conexionStringSql(string idSucursal, string ambiente) {
            // The test-catalog connection is built first and kept unless a later case replaces it.
            // long.Parse runs before any environment check, so a null id throws
            // ArgumentNullException and a non-numeric id throws FormatException even in DEV.
            CatalogoConexiones conexion = new CatalogoConexiones { idSucursal = long.Parse(idSucursal), valor = "Data Source=203.0.113.10,61103;Initial Catalog=adEMPRESA_PRUEBAS;Integrated Security=false;User ID=reportes;Password=YOUR_SQL_PASSWORD;", descripcion = " - [Pruebas SQL]" };
            // Only the exact, case-sensitive string "DEV" keeps the test catalog unconditionally.
            // A null ambiente throws NullReferenceException at this call.
            if (!ambiente.Equals("DEV")) {
                // The switch compares the raw id text, not the parsed number. For example,
                // "0100010" parses to 100010 but matches no case, so it keeps the test connection
                // even outside DEV.
                switch (idSucursal) {
                    // These three branch ids share the catalog labelled Norte.
                    case "100010":
                    case "100020":
                    case "100040":
                        conexion = new CatalogoConexiones { idSucursal = long.Parse(idSucursal), valor = "Data Source=203.0.113.10,61103;Initial Catalog=adEMPRESA_NORTE;Integrated Security=false;User ID=reportes;Password=YOUR_SQL_PASSWORD;", descripcion = " - [Produccion SQL - Comercial Norte]" };
                        break;
                    // The remaining eight branch ids share the catalog labelled Sur.
                    case "100030":
                    case "100050":
                    case "100060":
                    case "100070":
                    case "100080":
                    case "100090":
                    case "101010":
                    case "101020":
                        conexion = new CatalogoConexiones { idSucursal = long.Parse(idSucursal), valor = "Data Source=203.0.113.10,61103;Initial Catalog=adEMPRESA_SUR;Integrated Security=false;User ID=reportes;Password=YOUR_SQL_PASSWORD;", descripcion = " - [Produccion SQL - Comercial Sur]" };
                        break;
                    // Unknown ids, including 999999 and 888888 from catalogoConexiones, fall
                    // through with the test-catalog connection still in place, so no error is
                    // raised for them.
                    default:
                        break;
                }
            }
            // Trace: conexionStringSql("100030", "PROD") skips the DEV check, matches the Sur
            // group, and returns idSucursal 100030 with description " - [Produccion SQL -
            // Comercial Sur]".
            return conexion;
        }

        /// <summary>
        /// User names granted special status. List.Contains uses ordinal, case-sensitive string
        /// equality, so a name must match these upper-case entries exactly.
        /// </summary>
        public static List<string> superUsuarios() {
            List<string> usuarios = new List<string> ()
            {
                "SUPERVISOR1",
                "SUPERVISOR2",
                "SUPERVISOR3"
            };
            return usuarios;
        }
    }
}
