namespace Domain.Models
{
    /// <summary>
    /// Tickets de venta; FacturaPortalModelo lo tiene para los elementos de tipo TICKET.
    /// </summary>
    public class TicketModelo : ModoConexion
    {
    }
}
