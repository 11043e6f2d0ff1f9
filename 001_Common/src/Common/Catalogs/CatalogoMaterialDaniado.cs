/*
 * Summarizes a damaged-material record: identifier, consecutive number, origin and destination
 * each as an id plus display name, creation date and status enum.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoMaterialDaniado
    {
        public long idMaterialDaniado { get; set; }
        public Int32 consecutivo { get; set; }
        public long idOrigen { get; set; }
        public String origen { get; set; }
        public long idDestino { get; set; }
        public String destino { get; set; }
        public DateTime fechaCreacion { get; set; }
        public ValueObjects.EstatusMaterialDaniado estatus { get; set; }

        public CatalogoMaterialDaniado() { }
    }
}
