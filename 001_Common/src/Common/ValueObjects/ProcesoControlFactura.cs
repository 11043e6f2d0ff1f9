/*
 * Step a ControlFactura applies: Timbrado (0) or Generacion_PDF_XML (1).
 */
namespace Common.ValueObjects
{
    public enum ProcesoControlFactura { Timbrado, Generacion_PDF_XML }
}
