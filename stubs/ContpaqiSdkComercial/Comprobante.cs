// Stand-in for the CONTPAQi Comercial SDK (a Windows host program that can't run here).
// Written from the calls that FacturaService makes, not from the maker's code: the stamped CFDI XML
// (fEmitirDocumento) and a one-font PDF of it (fEntregEnDiscoXML) built from the document's data.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace ContpaqiSdkComercial
{
    internal static class Comprobante
    {
        private static readonly CultureInfo invariante = CultureInfo.InvariantCulture;

        public static double total(Documento documento)
        {
            return documento.movimientos.Sum(x => x.unidades * x.precio);
        }

        public static string xml(Empresa empresa, Documento documento)
        {
            XNamespace cfdi = "http://www.sat.gob.mx/cfd/4";
            XNamespace tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";
            Registro cliente = documento.cliente;
            Registro direccion = empresa.direccionDe(cliente, 0);
            string importe = total(documento).ToString("0.00", invariante);

            // A stamped CFDI 4.0 must carry Sello, NoCertificado, Certificado, and the issuer's
            // Rfc and RegimenFiscal. Its TimbreFiscalDigital must carry SelloCFD, SelloSAT,
            // NoCertificadoSAT and RfcProvCertif. This stub writes none of them and adds no
            // Impuestos node. It gives SubTotal and Total the same untaxed sum and always uses
            // TipoDeComprobante I.
            XElement comprobante = new XElement(cfdi + "Comprobante",
                new XAttribute(XNamespace.Xmlns + "cfdi", cfdi),
                new XAttribute("Version", "4.0"),
                new XAttribute("Serie", documento["CSERIEDOCUMENTO"]),
                new XAttribute("Folio", documento["CFOLIO"]),
                new XAttribute("Fecha", fecha(documento).ToString("yyyy-MM-ddTHH:mm:ss", invariante)),
                new XAttribute("FormaPago", documento["CMETODOPAG"]),
                new XAttribute("MetodoPago", metodoPago(documento)),
                new XAttribute("SubTotal", importe),
                new XAttribute("Total", importe),
                new XAttribute("TipoDeComprobante", "I"),
                new XElement(cfdi + "Emisor", new XAttribute("Nombre", empresa.nombre)),
                new XElement(cfdi + "Receptor",
                    new XAttribute("Rfc", documento["CRFC"]),
                    new XAttribute("Nombre", documento["CRAZONSOCIAL"]),
                    new XAttribute("DomicilioFiscalReceptor", direccion == null ? "" : direccion["CCODIGOPOSTAL"]),
                    new XAttribute("RegimenFiscalReceptor", cliente["CREGIMFISC"]),
                    new XAttribute("UsoCFDI", cliente["CUSOCFDI"])),
                new XElement(cfdi + "Conceptos", documento.movimientos.Select(x => new XElement(cfdi + "Concepto",
                    new XAttribute("ClaveProdServ", x.producto["CCLAVESAT"]),
                    new XAttribute("NoIdentificacion", x.producto["CCODIGOPRODUCTO"]),
                    new XAttribute("Cantidad", x.unidades.ToString("0.######", invariante)),
                    new XAttribute("Unidad", unidad(empresa, x.producto)),
                    new XAttribute("Descripcion", x.producto["CNOMBREPRODUCTO"]),
                    new XAttribute("ValorUnitario", x.precio.ToString("0.00####", invariante)),
                    new XAttribute("Importe", (x.unidades * x.precio).ToString("0.00", invariante))))),
                new XElement(cfdi + "Complemento",
                    new XElement(tfd + "TimbreFiscalDigital",
                        new XAttribute(XNamespace.Xmlns + "tfd", tfd),
                        new XAttribute("Version", "1.1"),
                        new XAttribute("UUID", documento.uuid),
                        new XAttribute("FechaTimbrado", documento.fechaTimbrado.ToString("yyyy-MM-ddTHH:mm:ss", invariante)))));
            return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + comprobante;
        }

        public static byte[] pdf(Empresa empresa, Documento documento)
        {
            Registro cliente = documento.cliente;
            List<string> lineas = new List<string>
            {
                empresa.nombre,
                "Factura " + documento["CSERIEDOCUMENTO"] + documento["CFOLIO"] + (documento.cancelado ? " - CANCELADA" : ""),
                "Fecha: " + fecha(documento).ToString("dd/MM/yyyy HH:mm", invariante),
                "Cliente: " + documento["CRAZONSOCIAL"],
                "RFC: " + documento["CRFC"] + "   Régimen fiscal: " + cliente["CREGIMFISC"] + "   Uso CFDI: " + cliente["CUSOCFDI"],
                "Forma de pago: " + documento["CMETODOPAG"] + "   Método de pago: " + metodoPago(documento),
                "Folio fiscal (UUID): " + documento.uuid,
                "Observaciones: " + documento["COBSERVACIONES"],
                "",
                "Cantidad   Código   Descripción   Precio   Importe"
            };
            foreach (Movimiento movimiento in documento.movimientos)
            {
                lineas.Add(string.Format(invariante, "{0:0.######} {1}   {2}   {3}   {4:N2}   {5:N2}", movimiento.unidades, unidad(empresa, movimiento.producto),
                    movimiento.producto["CCODIGOPRODUCTO"], movimiento.producto["CNOMBREPRODUCTO"], movimiento.precio, movimiento.unidades * movimiento.precio));
            }
            lineas.Add("");
            lineas.Add(string.Format(invariante, "Total: {0:N2}", total(documento)));
            return escribirPdf(lineas);
        }

        private static DateTime fecha(Documento documento)
        {
            return DateTime.ParseExact(documento["CFECHA"], "MM/dd/yyyy", invariante).Add(documento.fechaTimbrado.TimeOfDay);
        }

        /// <summary>
        /// CCANTPARCI: FacturaService pone "1" para PUE y "2" para PPD.
        /// </summary>
        private static string metodoPago(Documento documento)
        {
            return documento["CCANTPARCI"] == "1" ? "PUE" : documento["CCANTPARCI"] == "2" ? "PPD" : "";
        }

        private static string unidad(Empresa empresa, Registro producto)
        {
            Registro registro = empresa.buscarUnidadPorId(producto["CIDUNIDADBASE"]);
            return registro == null ? "" : registro["CNOMBREUNIDAD"];
        }

        /// <summary>
        /// PDF 1.4 con Helvetica (WinAnsi), 50 líneas por página.
        /// </summary>
        private static byte[] escribirPdf(List<string> lineas)
        {
            const int lineasPorPagina = 50;
            int paginas = Math.Max(1, (lineas.Count + lineasPorPagina - 1) / lineasPorPagina);
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            List<string> objetos = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, paginas).Select(x => (4 + 2 * x) + " 0 R")) + "] /Count " + paginas + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            for (int pagina = 0; pagina < paginas; pagina++)
            {
                StringBuilder contenido = new StringBuilder("BT /F1 10 Tf 14 TL 50 750 Td");
                foreach (string linea in lineas.Skip(pagina * lineasPorPagina).Take(lineasPorPagina))
                {
                    contenido.Append(" (" + linea.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*");
                }
                contenido.Append(" ET");
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * pagina) + " 0 R >>");
                objetos.Add("<< /Length " + latin1.GetByteCount(contenido.ToString()) + " >>\nstream\n" + contenido + "\nendstream");
            }

            using (MemoryStream salida = new MemoryStream())
            {
                List<long> posiciones = new List<long>();
                Action<string> escribir = texto =>
                {
                    byte[] bytes = latin1.GetBytes(texto);
                    salida.Write(bytes, 0, bytes.Length);
                };
                escribir("%PDF-1.4\n");
                for (int i = 0; i < objetos.Count; i++)
                {
                    posiciones.Add(salida.Position);
                    escribir((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
                }
                long inicioXref = salida.Position;
                escribir("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long posicion in posiciones)
                {
                    escribir(posicion.ToString("D10") + " 00000 n \n");
                }
                escribir("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + inicioXref + "\n%%EOF\n");
                return salida.ToArray();
            }
        }
    }
}
