/*
 * Loads application settings once, when the Utils type initializes, into fields used elsewhere,
 * and builds a two-digit workstation number. Settings read with ToString must exist in the config,
 * because a missing key is null and throws during initialization; the FTP settings fall back to
 * built-in defaults instead. ObtenerNumeroEquipo caches its result in _numEquipo, where 0 means
 * not yet computed.
 */
using Common.Catalogs;
using System;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;

namespace Common.Utils
{
    public static partial class Utils
    {
        public static readonly string ambiente = ConfigurationManager.AppSettings["ambiente"].ToString();
        
        private static readonly string ftpServer = ConfigurationManager.AppSettings["ftpServer"] ?? "ftp://203.0.113.10/";
        private static readonly string ftpUsuario = ConfigurationManager.AppSettings["ftpUsuario"] ?? "sistema";
        private static readonly string ftpPassword = ConfigurationManager.AppSettings["ftpPassword"] ?? "<FTP_PASSWORD>";
        private static readonly string servidorLocal = ConfigurationManager.AppSettings["servidorLocal"].ToString();
        public static readonly string urlApi = ConfigurationManager.AppSettings["urlApi"].ToString();
        public static readonly string urlHubs = ConfigurationManager.AppSettings["urlHubs"].ToString();
        public static readonly string urlEncuesta = ConfigurationManager.AppSettings["urlEncuesta"].ToString();
        public static readonly string RUTA_ARCHIVOS = ConfigurationManager.AppSettings["rutaArchivos"].ToString();
        public static readonly string RUTA_ARCHIVOS_LOCAL = ConfigurationManager.AppSettings["rutaArchivosLocal"].ToString();
        public static readonly string URL_ACTUALIZACIONES = "http://203.0.113.10:8071/releases/pv/";
        public static readonly string CARPETA_ACTUALIZACION = ConfigurationManager.AppSettings["carpetaActualizacion"].ToString();
        /// <summary>
        /// The configured idSucursal picks the connection from Listas.catalogoConexiones by
        /// comparing ids as strings. With no matching entry, FirstOrDefault returns null and
        /// reading descripcion throws.
        /// </summary>
        public static string CONEXION  = Listas.catalogoConexiones().Where(x=>x.idSucursal.ToString() == ConfigurationManager.AppSettings["idSucursal"].ToString()).FirstOrDefault().descripcion;

        /// <summary>
        /// Excel accounting format with four sections, positive;negative;zero;text, where zero is
        /// shown as a dash.
        /// </summary>
        public static string formatoContabilidadExcel = "_-$* #,##0.00_-;-$* #,##0.00_-;_-$* \"-\"??_-;_-@_-";
        /// <summary>
        /// Fields follow the Win32 tree-view item layout. Struct fields default to sequential
        /// layout, so their order must not change for marshalling.
        /// </summary>
        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        };

        private static string ObtenerNumeroEquipo()
        {
            // Asignar el número de equipo lógico
            if (_numEquipo == 0)
            {
                try
                {
                    // Obtener información de red
                    var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                    var ipAddress = host.AddressList.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);

                    if (ipAddress != null)
                    {
                        // Usar el último byte de la IP como identificador
                        var ipBytes = ipAddress.GetAddressBytes();
                        // The last byte of the first IPv4 address maps into 1..99: a byte of 200
                        // gives 200 % 99 = 2, plus 1 makes 3.
                        _numEquipo = (ipBytes[3] % 99) + 1; // Rango del 01 al 99
                    }
                }
                catch
                {
                }

                // Si falla, usar un método alternativo
                if (_numEquipo == 0)
                {
                    var machineNameHash = Environment.MachineName.GetHashCode();
                    // The remainder lies in -98..98, so Abs plus 1 again gives a number from 1 to
                    // 99.
                    _numEquipo = Math.Abs(machineNameHash % 99) + 1;
                }

                // Fallback si todo falla
                if (_numEquipo == 0)
                {
                    _numEquipo = random.Next(10, 100);
                }
            }

            // D2 pads to two digits, so 7 becomes 07.
            return _numEquipo.ToString("D2");
        }
        private static long _contadorGlobal = 0;
        private static readonly object _lockObject = new object();

        private static readonly object _lock = new object();
        private static long _contadorGlobal2 = 0;
        private static string _fechaBase = "";

        private static readonly object _randomLock = new object();
        private static Random random = new Random();
        private static int _numEquipo = 0;
    }
}
