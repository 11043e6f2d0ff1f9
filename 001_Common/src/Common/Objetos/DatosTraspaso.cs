/*
 * Holds the values for a transfer: company header fields, folio and folio2, phone, address, dates,
 * status legend, destination branch data and a total. Fifteen properties are strings and total is
 * a double, all plain auto-properties.
 */
namespace Common.Objetos {
    public class DatosTraspaso {
        public string tituloEmpresa {
            get;
            set;
        }

        public string subTituloEmpresa {
            get;
            set;
        }

        public string direccionEmpresa {
            get;
            set;
        }

        public string municipioEmpresa {
            get;
            set;
        }

        public string rfcEmpresa {
            get;
            set;
        }

        public string folio {
            get;
            set;
        }

        public string folio2 {
            get;
            set;
        }

        public string telefono {
            get;
            set;
        }

        public string direccion {
            get;
            set;
        }

        public string fecha {
            get;
            set;
        }

        public string hora {
            get;
            set;
        }

        public string fechaEntrega {
            get;
            set;
        }

        public string leyendaEstatus {
            get;
            set;
        }

        /// <summary>
        /// sucursalDestino and rfcSucursalDestino are strings, whereas TraspasoDTO carries its
        /// branch as the numeric idSucursal, so a caller filling this object turns that id into
        /// text itself.
        /// </summary>
        public string sucursalDestino {
            get;
            set;
        }

        public string rfcSucursalDestino {
            get;
            set;
        }

        public double total {
            get;
            set;
        }
    }
}
