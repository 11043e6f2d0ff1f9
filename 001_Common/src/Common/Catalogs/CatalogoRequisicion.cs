/*
 * Summarizes a requisition: id, consecutive, origin and destination each as an id plus name,
 * creation date, requisition status and comments, the same shape as CatalogoMaterialDaniado.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoRequisicion
    {
        public long idRequisicion { get; set; }
        public Int32 consecutivo { get; set; }
        public long idOrigen { get; set; }
        public String origen { get; set; }
        public long idDestino { get; set; }
        public String destino { get; set; }
        public DateTime fechaCreacion { get; set; }
        public ValueObjects.EstatusRequisicion estatus { get; set; }
        public String comentarios { get; set; }

        public CatalogoRequisicion() { }
    }
}
