/*
 * Contract for surveys: it lists the questions of a survey type for an element, saves and loads an
 * element's answers, and validates an element code as an int. Only the DataTable report by dates,
 * type and branch takes a TipoConexion.
 */
using Common.Entities;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Data;

namespace DataAccess.Contracts
{
    public interface IRepositorioEncuesta
    {
        IEnumerable<RespuestaEncuesta> listaPreguntas(TipoEncuesta tipoEncuesta, long idElemento);
        bool guardarPreguntaEncuesta(EncuestaElemento encuestaElemento, string usuario);
        EncuestaElemento obtenerEncuestaElemento(TipoEncuesta tipoEncuesta, long idElemento);
        DataTable reporteEncuesta(DateTime fechaInicio, DateTime fechaFin, TipoEncuesta tipoEncuesta, long idSucursal, TipoConexion tipoConexion);
        int validarEncuesta(string codigoElemento, int tipoEncuesta);
    }
}
