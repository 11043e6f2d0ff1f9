using System;

namespace Common.Catalogs
{
    /// <summary>
    /// Invoice list row that joins the sold element with its CFDI data. seccionada and nuevoProceso
    /// are int here but Boolean in Documento, so copying between the two needs a conversion such as
    /// value != 0. idDocumentoContpaqi is long, while idDocumento is int.
    /// </summary>
    public class CatalogoComprobantes
    {
        /// <summary>
        /// Obtiene el identificador del elemento
        /// </summary>
        public Int64 idElemento { get; set; }
        /// <summary>
        /// Nombre del cliente 
        /// </summary>
        public String nombre { get; set; }
        /// <summary>
        /// Consecutivo del elemento
        /// </summary>
        public int consecutivoElemento { get; set; }
        /// <summary>
        /// Serie del comprobante
        /// </summary>
        public String serie { get; set; }
        /// <summary>
        /// Folio  del comprobante
        /// </summary>
        public int folio { get; set; }
        /// <summary>
        /// Fecha de creación del comprobante
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Uuid del comprobante
        /// </summary>
        public String UUID { get; set; }
        /// <summary>
        /// Filtro de busqueda
        /// </summary>
        public String filtro { get; set; }
        /// <summary>
        /// Correo del contacto
        /// </summary>
        public String correo { get; set; }
        /// <summary>
        /// Obtiene o establece el estatus del comprobante
        /// </summary>
        public ValueObjects.EstatusCfdi estatus { get; set; }
        /// <summary>
        /// Obtiene el identificador del comprobante.
        /// </summary>
        public Int64 idComprobante { get; set; }
        /// <summary>
        /// Obtiene o establece la descripción del estatus de timbrado.
        /// </summary>
        public String timbrado { get; set; }
        /// <summary>
        /// Obtiene o establece el identificador del documento en el sistema.
        /// </summary>
        public int idDocumento { get; set; }
        /// <summary>
        /// Ruta para guardar documentos
        /// </summary>
        public String rutaDocumentos { get; set; }
        /// <summary>
        /// (Tipo de elemento de venta o relación fiscal).
        /// </summary>
        public ValueObjects.TipoElemento elemento { get; set; }
        /// <summary>
        /// Identificador del cliente
        /// </summary>
        public long idCliente { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha del elemento
        /// </summary>
        public DateTime fechaElemento { get; set; }
        /// <summary>
        /// Obtiene el mensaje que se usará en el correo de la factura
        /// </summary>
        public String mensaje { get; set; }
        /// <summary>
        /// Monto especifico del elemento
        /// </summary>
        public double monto { get; set; }
        /// <summary>
        /// Sucursal en la que se cobró el elemento
        /// </summary>
        public String sucursal { get; set; }
        /// <summary>
        /// Identificador del documento en Contpaqi
        /// </summary>
        public long idDocumentoContpaqi { get; set; }
        /// <summary>
        /// Identificador de la sucursal con la que se generó el elemento
        /// </summary>
        public long idSucursalOrigen { get; set; }
        /// <summary>
        /// Indica si se debe procesar por seccciones
        /// </summary>
        public int seccionada { get; set; }
        /// <summary>
        /// Usuario que realiza las ventas
        /// </summary>
        public String usuarioCreacion { get; set; }
        /// <summary>
        /// Identificador de los datos fiscales
        /// </summary>
        public long idDatosFiscales { get; set; }
        /// <summary>
        /// Forma de pago del cliente
        /// </summary>
        public String formaPago { get; set; }
        /// <summary>
        /// Indica si el proceso a usar el nuevo proceso.
        /// </summary>

        public int nuevoProceso { get; set; }

        /// <summary>
        /// Leaves every field at its default. Strings are null, numbers are 0, enums are at their
        /// zero value, and both dates are DateTime.MinValue, which prints as 01/01/0001. A row
        /// built this way and never filled therefore has folio 0 and a null serie and UUID. Set
        /// each value you rely on.
        /// </summary>
        public CatalogoComprobantes()
        {
        }
    }
}
