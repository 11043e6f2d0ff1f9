/*
 * Pairs a date range with concepto and codigoInterno text values and carries the result DataTable
 * in reporte, holding far fewer fields than ReporteDTO.
 */
using System;
using System.Data;
using Common.Objetos;
using Common.ValueObjects;
using Common.Entities;
using Common.Catalogs;

namespace Common.Objetos {
    public class ReporteSqlDTO {
        public DateTime fechaInicio {
            get;
            set;
        }

        public DateTime fechaFin {
            get;
            set;
        }

        public DataTable reporte {
            get;
            set;
        }

        public string concepto {
            get;
            set;
        }

        public string codigoInterno {
            get;
            set;
        }
    }
}
