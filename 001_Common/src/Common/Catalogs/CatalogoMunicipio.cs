/*
 * Municipality row with its id, description, the owning state's id and name, and an entity status.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoMunicipio
    {
        public int idMunicipio { get; set; }
        public String descripcion { get; set; }
        public int idEstado { get; set; }
        public String estado { get; set; }
        public ValueObjects.EstatusEntidad estatus { get; set; }
    }
}
