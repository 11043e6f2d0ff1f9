/*
 * Tracks one workshop order through its stages: reported, revision, in workshop, finished,
 * delivered and cancelled. Each stage keeps its own comment, user, date and machine, and estatus
 * holds the current state. The fields are flat, so a stage that was never assigned leaves its date
 * at DateTime.MinValue, the default for a DateTime that is not nullable. A reader cannot use null
 * to spot a missing stage date and must compare against that default.
 */
using Common.ValueObjects;
using System;
namespace Common.Entities
{
    public class FlujoOrdenTaller
    {
        public int idFlujoOrdenTaller { get; set; }
        public long idOrdenTaller { get; set; }
        public EstatusOrdenTaller estatus { get; set; }
        public string comentarioReportado { get; set; }
        public string usuarioReportado { get; set; }
        public DateTime fechaReportado { get; set; }
        public string maquinaReportado { get; set; }
        public string comentarioRevision { get; set; }
        public string usuarioRevision { get; set; }
        public DateTime fechaRevision { get; set; }
        public string maquinaRevision { get; set; }

        /// <summary>
        /// Each stage group repeats the same four fields, so a new stage needs all four: comment,
        /// user, date and machine.
        /// </summary>
        public string comentarioEnTaller { get; set; }
        public string usuarioEnTaller { get; set; }
        public DateTime fechaEnTaller { get; set; }
        public string maquinaEnTaller { get; set; }

        public string comentarioFinalizado { get; set; }
        public string usuarioFinalizado { get; set; }
        public DateTime fechaFinalizado { get; set; }
        public string maquinaFinalizado { get; set; }

        public string comentarioEntregado { get; set; }
        public string usuarioEntregado { get; set; }
        public DateTime fechaEntregado { get; set; }
        public string maquinaEntregado { get; set; }

        public string comentarioCancelado { get; set; }
        public string usuarioCancelado { get; set; }
        public DateTime fechaCancelado { get; set; }
        public string maquinaCancelado { get; set; }
        public int consecutivo { get; set; }

    }
}
