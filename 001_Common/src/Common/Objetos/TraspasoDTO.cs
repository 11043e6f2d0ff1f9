/*
 * Identifies a transfer by idTraspaso and consecutivo and carries its status, numeroViaje, branch
 * id, numeroOrden, TipoTraspaso and a flag for where the call came from.
 */
using Common.ValueObjects;

namespace Common.Objetos {
    public class TraspasoDTO {
        public long idTraspaso {
            get;
            set;
        }

        public int consecutivo {
            get;
            set;
        }
        public EstatusVentas estatus {
            get;
            set;
        }

        public int numeroViaje {
            get;
            set;
        }

        /// <summary>
        /// idSucursal is a numeric id, while DatosTraspaso holds destination branch data only as
        /// strings.
        /// </summary>
        public long idSucursal {
            get;
            set;
        }

        public bool vieneDeTablero {
            get;
            set;
        }

        public int numeroOrden {
            get;
            set;
        }

        public TipoTraspaso tipo {
            get;
            set;
        }
    }
}
