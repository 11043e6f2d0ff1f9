/*
 * One survey question with its answer for an element: the question text and consecutive, the
 * answer, who answered and when, the survey type, and a string contestado.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class RespuestaEncuesta
    {
        public long idPreguntaEncuesta { get; set; }
        public long idEncuesta { get; set; }
        public int consecutivo { get; set; }
        public string pregunta { get; set; }
        public long idElemento { get; set; }
        public string respuesta { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
        public TipoEncuesta tipo { get; set; }
        public string contestado { get; set; }
        public int tipoRespuesta { get; set; }
    }
}
