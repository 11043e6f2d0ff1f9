/*
 * Holds one record: an id, a description, an Empleado reference, an EstatusEntidad status and a
 * bool flag, all settable and unchecked.
 */
namespace Common.Entities
{
    using Common.ValueObjects;

    public class Area
    {
        public readonly string CODIGO_MODELO = "31";

        public long idArea { get; set; }
        
        public string descripcion { get; set; }

        public Empleado encargado { get; set; }
        
        public EstatusEntidad estatus { get; set; }

        public bool aplicaRequisicion { get; set; }
    }
}
