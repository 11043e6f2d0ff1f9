/*
 * Survey taken for one element: its TipoEncuesta, the client's name, observations and audit
 * fields, plus its question rows.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class EncuestaElemento
    {
        public long idEncuestaElemento { get; set; }
        public long idElemento { get; set; }
        public TipoEncuesta tipoEncuesta { get; set; }
        public string observaciones { get; set; }
        public string nombreCliente { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Named preguntas but typed as RespuestaEncuesta, so each item holds both the question
        /// text and the answer given.
        /// </summary>
        public List<RespuestaEncuesta> preguntas { get; set; }
    }
}
