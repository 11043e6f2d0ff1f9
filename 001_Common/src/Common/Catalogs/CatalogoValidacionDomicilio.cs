/*
 * Row for an address check: address id, street-and-number and full address text, the client's id
 * and name, an incidence description and a phone.
 */
namespace Common.Catalogs
{
    public class CatalogoValidacionDomicilio
    {
        public long idDomicilio { get; set; }
        
        public string domicilioCalleNumero { get; set; }
        
        public string domicilioCompleto { get; set; }
        
        public long idCliente { get; set; }
        
        public string cliente { get; set; }
        
        public string incidencia { get; set; }
        
        public string telefono { get; set; }

        public CatalogoValidacionDomicilio() { }
    }
}
