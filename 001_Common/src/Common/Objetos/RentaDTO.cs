/*
 * Identifies a rental by idRenta and consecutivo and carries its remision type, status and date
 * range.
 */
using Common.Catalogs;
using Common.ValueObjects;
using System;

namespace Common.Objetos {
    public class RentaDTO {
        public long idRenta {
            get;
            set;
        }

        public int consecutivo {
            get;
            set;
        }

        public CatalogoTipoRemision tipoRemision {
            get;
            set;
        }

        public EstatusVentas estatus {
            get;
            set;
        }

        /// <summary>
        /// System.DateTime is written fully qualified but is the same type as the DateTime used in
        /// RemisionDTO.
        /// </summary>
        public System.DateTime fechaInicio {
            get;
            set;
        }

        public System.DateTime fechaFin {
            get;
            set;
        }
    }
}
