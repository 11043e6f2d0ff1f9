using System;

namespace Common.Contpaqi
{
    /// <summary>
    /// Connection settings for the Contpaqi SDK for one branch and machine. SdkSistema is text
    /// while sistemaOrigen is an int with its own codes, so the two are not interchangeable.
    /// estatus is a bool here, not an enum as in the catalogs.
    /// </summary>
    public class ConfiguracionContpaqi
    {
        /// <summary>
        /// Obtiene el identificador de la entidad ConfiguracionContpaq
        /// </summary>
        public Int32 idConfiguracionContpaq { get; set; }
        /// <summary>
        /// Obtiene o establece la clave del certificado
        /// </summary>
        public String passwordEmisor { get; set; }
        /// <summary>
        /// Ruta de instalación de los ejecutables de Contpaq
        /// </summary>
        public String SdkRutaEjecutables { get; set; }
        /// <summary>
        /// Sistema al que se desea conectar con acceso en Contpaq. Facturacio = 7, Comercial = 2016
        /// </summary>
        public String SdkSistema { get; set; }
        /// <summary>
        /// Usuario para conectarnos a Contpaq
        /// </summary>
        public String SdkUsuario { get; set; }
        /// <summary>
        /// Clave del usuario para conectarnos a Contpaq
        /// </summary>
        public String SdkClave { get; set; }
        /// <summary>
        /// Ruta base de datos con el catalogo
        /// </summary>
        public String SdkRutaEmpresa { get; set; }
        /// <summary>
        /// Ruta de los formatos existentes para poder imprimir el reporte
        /// </summary>
        public String SdkRutaReporte { get; set; }
        /// <summary>
        /// Ruta donde se encentran los xml generados en el timbrado
        /// </summary>
        public String SdkRutaComprobantes { get; set; }
        /// <summary>
        /// Int que indica la procedencia de los documentos. 
        /// 1. Facturación
        /// 2. Comercial
        /// </summary>
        public int sistemaOrigen { get; set; }
        /// <summary>
        /// Concepto que se usará para referenciar los movimientos realizados.
        /// </summary>
        public String codigoConcepto { get; set; }
        /// <summary>
        /// Serie que se usará para referenciar los movimientos realizados.
        /// </summary>
        public String serie { get; set; }
        /// <summary>
        /// Obtiene o establece el identificador de la sucursal
        /// </summary>
        public long idSucursal { get; set; }
        /// <summary>
        /// Nombre de la máquina.
        /// </summary>
        public String maquina { get; set; }
        /// <summary>
        /// Tipo del acceso. Servidor, Cliente o Individual.
        /// </summary>
        public String tipo { get; set; }
        /// <summary>
        /// Sistema de Contpaq.
        /// </summary>
        public String sistema { get; set; }
        /// <summary>
        /// Url usado por el Sdk para hacer la conexión.
        /// </summary>
        public String url { get; set; }
        /// <summary>
        /// Obtiene o establece el identicador del estatus
        /// </summary>
        public bool estatus { get; set; }
        /// <summary>
        /// Identificador de la empresa en Contpaqi
        /// </summary>
        public int idEmpresaContpaq { get; set; }

        /// <summary>
        /// Everything starts unset: strings are null, idSucursal and idEmpresaContpaq are 0, and
        /// estatus is false. An unfilled configuration therefore reads as inactive.
        /// </summary>
        public ConfiguracionContpaqi()
        { }
    }
}
