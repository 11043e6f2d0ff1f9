/*
 * Carries the values for a remision: company header fields, two folios, client and contact data,
 * address details, dates, the attending person, a status legend and a total. Twenty properties are
 * strings and one is a double. None has logic, so unset strings read null and total reads 0.
 */
namespace Common.Objetos {
    public class DatosRemision {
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

        public string cliente {
            get;
            set;
        }

        public string direccion {
            get;
            set;
        }

        public string entrecalles {
            get;
            set;
        }

        public string recibe {
            get;
            set;
        }

        public string referencias {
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

        public string atiende {
            get;
            set;
        }

        public string celular {
            get;
            set;
        }

        public string leyendaEstatus {
            get;
            set;
        }

        /// <summary>
        /// esFrente is text here, while NotificacionDTO declares esFrente as bool, so moving a
        /// value between the two needs an explicit conversion.
        /// </summary>
        public string esFrente {
            get;
            set;
        }

        /// <summary>
        /// total is the only numeric field; when never assigned it reads 0, the same as a real zero
        /// total.
        /// </summary>
        public double total {
            get;
            set;
        }
    }
}
