// Stand-in for the CONTPAQi Comercial SDK (a Windows host program that can't run here).
// Written from the calls that FacturaService makes, not from the maker's code: the in-memory state
// of a company (its catalogs, documents and the record each catalog is positioned on).

using System;
using System.Collections.Generic;

namespace ContpaqiSdkComercial
{
    /// <summary>
    /// Registro de un catálogo: sus campos con los nombres que usan fLeeDato…/fSetDato… (CIDPRODUCTO, CRFC…).
    /// </summary>
    internal class Registro
    {
        public readonly Dictionary<string, string> campos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Registro(params string[] nombresCampos)
        {
            foreach (string nombre in nombresCampos)
            {
                campos[nombre] = "";
            }
        }

        public string this[string campo]
        {
            get { return campos[campo]; }
            set { campos[campo] = value ?? ""; }
        }
    }

    internal class Movimiento
    {
        public Registro producto;
        public double unidades;
        public double precio;
    }

    internal class Documento : Registro
    {
        public Registro concepto;
        public Registro cliente;
        public readonly List<Movimiento> movimientos = new List<Movimiento>();
        public bool timbrado;
        public bool cancelado;
        public string uuid;
        public DateTime fechaTimbrado;
        public string xml;

        public Documento(params string[] nombresCampos) : base(nombresCampos) { }
    }

    /// <summary>
    /// Registro en el que está posicionado un catálogo (fBusca…/fAlta…) y la copia de sus campos
    /// mientras se edita (entre fEdita… y fGuarda…).
    /// </summary>
    internal class Posicion<T> where T : Registro
    {
        public T actual;
        public Dictionary<string, string> edicion;

        public void mover(T registro)
        {
            actual = registro;
            edicion = null;
        }
    }

    internal class Empresa
    {
        public readonly int idEmpresa;
        public readonly string nombre;
        /// <summary>Ruta tal como se abrió la última vez (ahí se entregan los XML y PDF).</summary>
        public string ruta;

        public readonly List<Registro> conceptos = new List<Registro>();
        public readonly Dictionary<string, Registro> clientes = new Dictionary<string, Registro>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Registro> productos = new Dictionary<string, Registro>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Registro> unidades = new Dictionary<string, Registro>(StringComparer.OrdinalIgnoreCase);
        public readonly List<Registro> direcciones = new List<Registro>();
        public readonly List<Documento> documentos = new List<Documento>();
        private readonly Dictionary<string, int> ultimosId = new Dictionary<string, int>();

        public readonly Posicion<Registro> cliente = new Posicion<Registro>();
        public readonly Posicion<Registro> producto = new Posicion<Registro>();
        public readonly Posicion<Registro> unidad = new Posicion<Registro>();
        public readonly Posicion<Registro> direccion = new Posicion<Registro>();
        public readonly Posicion<Documento> documento = new Posicion<Documento>();
        public int posicionConcepto;

        public Empresa(int idEmpresa, string nombre, string ruta)
        {
            this.idEmpresa = idEmpresa;
            this.nombre = nombre;
            this.ruta = ruta;
            // Una empresa nueva trae sus conceptos de documento; CIDDOCUMENTODE 4 son las facturas
            // (FacturaService.listaConceptos filtra por ese valor).
            agregarConcepto("FACTURA", "Factura", 4);
            agregarConcepto("PEDIDO", "Pedido", 2);
        }

        private void agregarConcepto(string codigo, string nombreConcepto, int documentoDe)
        {
            Registro concepto = new Registro("CIDCONCEPTODOCUMENTO", "CCODIGOCONCEPTO", "CNOMBRECONCEPTO", "CIDDOCUMENTODE");
            concepto["CIDCONCEPTODOCUMENTO"] = nuevoId("concepto").ToString();
            concepto["CCODIGOCONCEPTO"] = codigo;
            concepto["CNOMBRECONCEPTO"] = nombreConcepto;
            concepto["CIDDOCUMENTODE"] = documentoDe.ToString();
            conceptos.Add(concepto);
        }

        public int nuevoId(string tabla)
        {
            ultimosId.TryGetValue(tabla, out int ultimo);
            ultimosId[tabla] = ++ultimo;
            return ultimo;
        }

        public Registro buscarConcepto(string codigo)
        {
            return conceptos.Find(x => string.Equals(x["CCODIGOCONCEPTO"], codigo, StringComparison.OrdinalIgnoreCase));
        }

        public Registro buscarUnidadPorId(string idUnidad)
        {
            foreach (Registro registro in unidades.Values)
            {
                if (registro["CIDUNIDAD"] == idUnidad)
                {
                    return registro;
                }
            }
            return null;
        }

        public Registro direccionDe(Registro cliente, int tipoDireccion)
        {
            return direcciones.Find(x => x["CIDCATALOGO"] == cliente["CIDCLIENTEPROVEEDOR"]
                && (tipoDireccion == 0 || x["CTIPODIRECCION"] == tipoDireccion.ToString()));
        }

        public void cerrar()
        {
            cliente.mover(null);
            producto.mover(null);
            unidad.mover(null);
            direccion.mover(null);
            documento.mover(null);
            posicionConcepto = 0;
        }
    }
}
