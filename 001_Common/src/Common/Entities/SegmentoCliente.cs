/*
 * Data holder pairing an id and description with an EstatusEntidad status.
 */
using Common.ValueObjects;
    


namespace Common.Entities
{
    public class SegmentoCliente
    {
        public int idSegmentoCliente { get; set; }
        public string descripcion { get; set; }
        public EstatusEntidad estatus { get; set; }
    }
}
