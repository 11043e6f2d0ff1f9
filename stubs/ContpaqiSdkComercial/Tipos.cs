// Stand-in for the CONTPAQi Comercial SDK (a Windows host program that can't run here).
// Written from the calls that FacturaService makes, not from the maker's code: each type holds only
// the fields that FacturaService sets.

namespace ContpaqiSdkComercial
{
    public struct tProducto
    {
        public string cCodigoProducto;
        public string cNombreProducto;
        public string cCodigoUnidadBase;
        public int cControlExistencia;
        public int cTipoProducto;
        public string cFechaAltaProducto;
    }

    public struct tCteProv
    {
        public string cCodigoCliente;
        public string cRazonSocial;
        public string cRFC;
        public string cNombreMoneda;
        public int cTipoCliente;
    }

    public struct tDireccion
    {
        public string cCodCteProv;
        public int cTipoCatalogo;
        public int cTipoDireccion;
        public string cPais;
        public string cCodigoPostal;
        public string cEstado;
        public string cCiudad;
        public string cColonia;
        public string cNombreCalle;
        public string cNumeroExterior;
        public string cNumeroInterior;
        public string cEmail;
    }

    public struct tDocumento
    {
        public string aCodConcepto;
        public string aSerie;
        public double aFolio;
        public string aFecha;
        public string aCodigoCteProv;
        public int aSistemaOrigen;
        public int aNumMoneda;
        public double aTipoCambio;
    }

    public struct tMovimiento
    {
        public string aCodProdSer;
        public string aCodAlmacen;
        public double aUnidades;
        public double aPrecio;
    }
}
