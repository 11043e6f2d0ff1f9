/*
 * Passes survey requests to IRepositorioEncuesta: listing questions and fetching the survey for an
 * element by TipoEncuesta and id, saving an answered survey with its user, building a report table
 * and checking for an earlier answer. Only reporteEncuesta forwards the model's tipoConexion. The
 * other calls leave the connection to the repository.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;

namespace Domain.Models
{
    public class EncuestaModelo : ModoConexion
    {
        private IRepositorioEncuesta repositorioEncuesta;
        public EncuestaModelo()
        {
            repositorioEncuesta = new RepositorioEncuesta();
        }

        public IEnumerable<RespuestaEncuesta> listaPreguntas(TipoEncuesta tipoEncuesta, long idElemento)
        {
            return this.repositorioEncuesta.listaPreguntas(tipoEncuesta, idElemento);
        }


        public bool guardarPreguntaEncuesta(EncuestaElemento encuestaElemento,string usuario)
        {
            return this.repositorioEncuesta.guardarPreguntaEncuesta(encuestaElemento,usuario);
        }

        public EncuestaElemento obtenerEncuestaElemento(TipoEncuesta tipoEncuesta, long idElemento)
        {
            return this.repositorioEncuesta.obtenerEncuestaElemento( tipoEncuesta,  idElemento);
        }

        /// <summary>
        /// Returns an untyped DataTable, so its columns are set by the repository query and not by
        /// an entity class.
        /// </summary>
        public DataTable reporteEncuesta(DateTime fechaInicio, DateTime fechaFin, TipoEncuesta tipoEncuesta, long idSucursal)
        {
            return this.repositorioEncuesta.reporteEncuesta(fechaInicio,fechaFin,tipoEncuesta,idSucursal, tipoConexion);
        }

        /// <summary>
        /// Validar si el cliente ya contesto encuesta de la unidad en el mes en curso 
        /// </summary>
        public int validarEncuesta(string codigoElemento, int tipoEncuesta)
        {
            // tipoEncuesta arrives here as a plain int, not the TipoEncuesta enum used by the
            // other methods.
            return this.repositorioEncuesta.validarEncuesta(codigoElemento, tipoEncuesta);
        }
    }
}
