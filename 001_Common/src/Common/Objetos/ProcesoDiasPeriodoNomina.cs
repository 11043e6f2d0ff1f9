using System;

namespace Common.Objetos {
    /// <summary>
    /// Proceso que permite ajustar los días buscados con respecto a los días de 
    /// la fecha actual y tomar en cuenta a las fechas adelantadas o atrasadas
    /// con respecto al calendario de nomina.
    /// </summary>
    public class ProcesoDiasPeriodoNomina {
        public DateTime fecha {
            get;
            set;
        }

        /// <summary>
        /// atras and adelante are plain ints around fecha, and nothing here rejects negative
        /// values.
        /// </summary>
        public int atras {
            get;
            set;
        }

        public int adelante {
            get;
            set;
        }
    }
}
