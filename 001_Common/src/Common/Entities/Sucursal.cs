/*
 * Holds one branch with contact data, fiscal id, postal code, owning company, state, configuration
 * and audit fields; remissions, transfers and employees reference it.
 */
using System;
using Common.Catalogs;
using Common.Utils;

namespace Common.Entities
{
    public class Sucursal
    {
        public long idSucursal { get; set; }
        public string descripcion { get; set; }
        public string telefono { get; set; }
        public string propietario { get; set; }
        public string correo { get; set; }
        public string fax { get; set; }
        public string rfc { get; set; }
        public string cp { get; set; }
        public Estado estado { get; set; }
        public Empresa empresa { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string abreviatura { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// A CatalogoConfiguracionSucursal reference that stays null unless set, so code reading
        /// per-branch configuration needs a loaded instance.
        /// </summary>
        public CatalogoConfiguracionSucursal configuracion { get; set; }
        public readonly string CODIGO_MODELO = "22";
    }
}
