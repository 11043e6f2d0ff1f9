/*
 * Contract that addresses tabs by a name string. setTabName also takes an AccionesRemision value
 * and a text.
 */
using Common.ValueObjects;

namespace Common.Contracts
{
    public interface IOpenerPrincipalRemision
    {
        void cerrarPestania(string nombrePestania);
        void setTabName(string nombrePestania, AccionesRemision accionesRemision, string texto);
    }
}
