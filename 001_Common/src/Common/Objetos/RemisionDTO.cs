/*
 * Identifies a remision by idRemision, numeroCotizacion and consecutivo and carries its type,
 * status, date range, requested AccionesRemision, numeroViaje and three behavior flags.
 */
using System;
using Common.Catalogs;
using Common.ValueObjects;

namespace Common.Objetos {
    public class RemisionDTO {
        public long idRemision {
            get;
            set;
        }

        public int numeroCotizacion {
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
        /// fechaInicio and fechaFin are non-nullable DateTime, so when left unset both equal
        /// DateTime.MinValue instead of null.
        /// </summary>
        public DateTime fechaInicio {
            get;
            set;
        }

        public DateTime fechaFin {
            get;
            set;
        }

        public AccionesRemision accion {
            get;
            set;
        }

        public int numeroViaje {
            get;
            set;
        }

        /// <summary>
        /// soloLectura, soloRemision and vieneDeRehabilitar are independent flags that default to
        /// false.
        /// </summary>
        public bool soloLectura {
            get;
            set;
        }

        public bool soloRemision {
            get;
            set;
        }

        public bool vieneDeRehabilitar {
            get;
            set;
        }
    }
}
