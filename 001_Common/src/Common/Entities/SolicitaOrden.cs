/*
 * Holds only the integer idSolicitaOrden and no other data.
 */
namespace Common.Entities
{
    public class SolicitaOrden
    {
        public int idSolicitaOrden { get; set; }
    }
}
