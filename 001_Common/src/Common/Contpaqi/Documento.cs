using System;
using System.Collections.Generic;

namespace Common.Contpaqi
{
    /// <summary>
    /// Carries what is needed to create and stamp one document in Contpaqi: header values,
    /// products, invoice elements, fiscal data and sections. Some types differ from
    /// CatalogoComprobantes. seccionada and nuevoProceso are Boolean here but int there, so copying
    /// between them needs a conversion. sucursalElemento is the branch that produced the element
    /// and idSucursal is the branch of the movement. They can differ, so do not use one for the
    /// other.
    /// </summary>
    public class Documento
    {
        /// <summary>
        /// Identificador del documento en Contpaqi
        /// </summary>
        public long idDocumentoContpaqi { get; set; }
        /// <summary>
        /// Código del concepto aplicado en Contpaq
        /// </summary>
        public String codigoConcepto { get; set; }
        /// <summary>
        /// Identificador que se usará como serie
        /// </summary>
        public String serie { get; set; }
        /// <summary>
        /// Folio que será asignado al movimiento realizado
        /// </summary>
        public int folio { get; set; }
        /// <summary>
        /// Identificador del documento insertado
        /// </summary>
        public int idDocumento { get; set; }
        /// <summary>
        /// Tipo de moneda en el que se asigna el movimiento
        /// </summary>
        public int moneda { get; set; }
        /// <summary>
        /// Tipo de cambio del movimiento
        /// </summary>
        public int tipoCambio { get; set; }
        /// <summary>
        /// Metodo de pago indicado en Contpaqi
        /// </summary>
        public String metodoPago { get; set; }
        /// <summary>
        /// Forma de pago indicada en Contpaqi
        /// </summary>
        public String formaPago { get; set; }
        /// <summary>
        /// Uso CFDI indicado en Contpaqi
        /// </summary>
        public String usoCfdi { get; set; }
        /// <summary>
        /// Régimen fiscal indicado en Contpaqi
        /// </summary>
        public String regimenFiscal { get; set; }
        /// <summary>
        /// Parcialidades del movimiento
        /// </summary>
        public int parcialidades { get; set; }
        /// <summary>
        /// Identificador de la sucursal
        /// </summary>
        public long idSucursal { get; set; }
        /// <summary>
        /// Identificador del elemento
        /// </summary>
        public long idElemento { get; set; }
        /// <summary>
        /// Elemento que se usará en la relación fiscal
        /// </summary>
        public ValueObjects.TipoElemento elemento { get; set; }
        /// <summary>
        /// Productos que se usarán para la generación del reporte
        /// </summary>
        public IEnumerable<Common.Views.ProductoVenta> productos { get; set; }
        /// <summary>
        /// Elementos que se usarán para la generación de la factura
        /// </summary>
        public List<Common.Entities.ElementoFactura> elementos { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha de creación
        /// </summary>
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Obtiene o establece el usuario que creó el registro
        /// </summary>
        public String usuarioCreacion { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha de modificacion
        /// </summary>
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Obtiene o establece el usuario que modificó el registro
        /// </summary>
        public String usuarioModificacion { get; set; }
        /// <summary>
        /// Obtiene o establece un valor que indica si se realizó el timbrado
        /// </summary>
        public bool timbrado { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha de timbrado
        /// </summary>
        public DateTime fechaTimbrado { get; set; }
        /// <summary>
        /// Obtiene o establece el usuario que timbró el registro
        /// </summary>
        public String usuarioTimbrado { set; get; }
        /// <summary>
        /// Obtiene o establece un valor que indica si se generaron los documentos
        /// </summary>
        public bool documentosGenerados { set; get; }
        /// <summary>
        /// Identificador de la empresa en Contpaq
        /// </summary>
        public int idEmpresaContpaq { get; set; }
        /// <summary>
        /// Ruta que se usará para guardar los archivos
        /// </summary>
        public String rutaDocumentos { get; set; }
        /// <summary>
        /// Proporciona los datos fiscales de la empresa al que
        /// se le realizara el movimiento.
        /// </summary>
        public Common.Entities.DatosFiscales datosFiscales { get; set; }
        /// <summary>
        /// Obtiene o establece el consecutivo del elemento
        /// </summary>
        public Int32 consecutivoElemento { get; set; }
        /// <summary>
        /// Obtiene o establece la razon social generica
        /// </summary>
        public String razonSocialGenerica { get; set; }
        /// <summary>
        /// Obtiene o establece el correo generico
        /// </summary>
        public String correoGenerico { get; set; }
        /// <summary>
        /// Mensaje que se usará en la generación del xml para la relación fiscal
        /// </summary>
        public String mensaje { get; set; }
        /// <summary>
        /// Obtiene o establece un valor que indica si el elemento está pagado
        /// </summary>
        public bool elementoPagado { get; set; }
        /// <summary>
        /// Obtiene o establece un valor que indica si el elemento está cancelado
        /// </summary>
        public bool elementoCancelado { get; set; }
        /// <summary>
        /// Observaciones que llevará el documento en Contpaqi
        /// </summary>
        public String observaciones { get; set; }
        /// <summary>
        /// Obtiene o establece la secciones de facturas
        /// </summary>
        public Boolean seccionada { get; set; }
        /// <summary>
        /// Obtiene o establece el número de la seccion
        /// </summary>
        public Int32 numeroSeccion { get; set; }
        /// <summary>
        /// Obtiene el identificador de la entidad SeccionFactura
        /// </summary>
        public Int64 idSeccionFactura { get; set; }
        /// <summary>
        /// Obtiene o establece la lista de seccionFactura
        /// </summary>
        public List<Common.Entities.SeccionFactura> secciones { get; set; }
        /// <summary>
        /// Obtiene o establece el monto especifico del elemento
        /// </summary>
        public Double monto { get; set; }
        /// <summary>
        /// Obtiene o establece la sucursal con la cual se generó el elemento
        /// </summary>
        public Int64 sucursalElemento { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha del elemento
        /// </summary>
        public DateTime fechaElemento { get; set; }
        /// <summary>
        /// Indica si la relación fiscal esta en proceso libre.
        /// </summary>
        public Boolean seccionadaLibre { get; set; }
        /// <summary>
        /// Almacena los productos que se iben de contener en el xml
        /// </summary>
        public List<String> productosValidar { get; set; }

        /// <summary>
        /// Boolean with no description. It defaults to false when not set.
        /// </summary>
        public Boolean soloGuardar { get; set; }
        /// <summary>
        /// Obtiene o establece la sección de la factura
        /// </summary>
        public Entities.SeccionFactura seccionFactura { get; set; }
        /// <summary>
        /// Mensaje de error que se lanza al surgir una excepción la momento de timbrar
        /// </summary>
        public String mensajeError { get; set; }
        /// <summary>
        /// Indica que se está haciendo el timbrado de un documento nuevo
        /// </summary>
        public Boolean nuevoProceso { get; set; }
        /// <summary>
        /// Agrega el código del modelo a utilizar para la creación de documentos
        /// </summary>
        public readonly string CODIGO_MODELO = "82";

        /// <summary>
        /// The constructor leaves productos, elementos, secciones, productosValidar, seccionFactura
        /// and datosFiscales null, so callers must create the lists before adding to them.
        /// Otherwise Add throws NullReferenceException. Dates start at DateTime.MinValue and flags
        /// at false. CODIGO_MODELO is a readonly instance field filled by its initializer: every
        /// instance holds the same value and it cannot change after construction. Because it is not
        /// const, it cannot be used where a constant is required, such as a case label.
        /// </summary>
        public Documento()
        { }
    }
}
