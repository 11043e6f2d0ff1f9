namespace Common.Facturacion40
{
    public class ComprobanteConcepto40
    {
    }
}
