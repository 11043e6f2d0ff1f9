/*
 * Identifies a ticket by idTicket, consecutivo and identificador and carries its EstatusVentas,
 * the same status type RemisionDTO uses.
 */
using Common.ValueObjects;

namespace Common.Objetos {
    public class TicketDTO {
        public long idTicket {
            get;
            set;
        }

        public int consecutivo {
            get;
            set;
        }

        public int identificador {
            get;
            set;
        }
        public EstatusVentas estatus {
            get;
            set;
        }
    }
}
