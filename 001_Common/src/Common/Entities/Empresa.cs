/*
 * Holds a company record with code, description, status and audit data; Sucursal references it
 * through its empresa property, and CODIGO_MODELO is fixed at "21".
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    public class Empresa
    {

        public long idEmpresa { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public EstatusEntidad estatus { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public readonly string CODIGO_MODELO = "21";
    }
}
