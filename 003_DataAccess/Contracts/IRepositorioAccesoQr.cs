/*
 * Contract for storing and validating access QR codes per remission trip, and for counting,
 * listing and skipping pending codes by user, branch and area. Unlike most contracts here, it
 * takes no TipoConexion.
 */
using Common.Entities;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioAccesoQr
    {
        AccesoQr guardar(AccesoQr acceso);
        int guardarCodigo(long idRemision, int numeroViaje, string usuarioModificacion);
        AccesoQr validacion(AccesoQr acceso);
        List<AccesoQr> listadoNotificaciones(string usuario, long idSucursal, List<string> areas);
        int cuantosCodigosPendientes(string usuario, long idSucursal, string tipo);
        int omitirCodigo(long idAccesoQr, string usuarioModificacion, string tipo);
    }
}
