/*
 * Identifies one element by idElemento, serie and folio and records two flags, timbrado and
 * consolidado, with no code tying them together.
 */
using System;

namespace Common.Objetos {
    public class ElementoFacturaDTO {
        public long idElemento {
            get;
            set;
        }

        public string serie {
            get;
            set;
        }

        public int folio {
            get;
            set;
        }

        public bool timbrado {
            get;
            set;
        }
        public bool consolidado {
            get;
            set;
        }
        /// <summary>
        /// Int64 is the same type as the long used for idElemento.
        /// </summary>
        public Int64 idElementoConsolidado
        {
            get;
            set;
        }
    }
}
