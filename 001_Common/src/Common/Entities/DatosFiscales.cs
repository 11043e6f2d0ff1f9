/*
 * Holds one record of a name, RFC, address, contact strings, fiscal regime and CFDI use string for
 * a client id. Email appears twice, as the correo, correo2 and correo3 strings and as the correos
 * list of CorreoDatosFiscales, and nothing here syncs the two forms. The address likewise exists
 * both as separate parts (Pais, Estado, Municipio, Ciudad, colonia, calle, numbers, postal code)
 * and as the single direccion string.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class DatosFiscales
    {
        public readonly string CODIGO_MODELO = "81";
        public long idDatosFiscales { get; set; }
        public long idCliente { get; set; }
        public string nombreRazonSocial { get; set; }
        public string rfc { get; set; }
        public Pais pais { get; set; }
        public Estado estado { get; set; }
        public Municipio municipio { get; set; }
        public Ciudad ciudad { get; set; }
        public string colonia { get; set; }
        public string codigoPostal { get; set; }
        public string calle { get; set; }
        public string numeroExterior { get; set; }
        public string numeroInterior { get; set; }
        public string telefono { get; set; }
        public string correo { get; set; }
        public string correo2 { get; set; }
        public string correo3 { get; set; }
        public string regimenFiscal { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string usoCfdi { get; set; }
        public string filtro { get; set; }
        /// <summary>
        /// esCliente is a string, not a bool, so the values it can hold are set by whatever code
        /// fills it.
        /// </summary>
        public string esCliente { get; set; }
        public string cliente { get; set; }
        public bool vieneDeProgramacion { get; set; }
        public string direccion { get; set; }
        public List<CorreoDatosFiscales> correos { get; set; }
    }
}
