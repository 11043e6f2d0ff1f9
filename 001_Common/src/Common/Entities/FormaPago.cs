/*
 * Describes a payment method with a minimum amount, a commission and a reference flag; none of
 * these is enforced here.
 */
#region Using
#endregion

namespace Common.Entities
{
    public class FormaPago
    {

        public int idFormaPago { get; set; }
        public string descripcion { get; set; }
        public double cantidadMinima { get; set; }
        public double comision { get; set; }
        public bool requiereReferencia { get; set; }
    }
}
