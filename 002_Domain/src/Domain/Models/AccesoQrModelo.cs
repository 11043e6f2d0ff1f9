/*
 * Domain-level wrapper over IRepositorioAccesoQr for QR access records. guardar builds a new
 * AccesoQr from a Remision, and every other request goes straight to the repository: saving a
 * code, validation, notification lists, pending counts and skipping a code. Unlike most models
 * here, none of its calls pass a connection type, so the repository chooses the connection itself.
 */
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class AccesoQrModelo : ModoConexion
    {
        /// <summary>
        /// Created once in the constructor, shared by every method and never reassigned.
        /// </summary>
        private IRepositorioAccesoQr repositorioAccesoQr;
        public AccesoQrModelo()
        {
            repositorioAccesoQr = new RepositorioAccesoQr();

        }

        public void guardar(Remision remision)
        {
            // Copies identifiers from the remision, so remision.flujo and remision.sucursal must
            // be non-null or this throws NullReferenceException. The creating user is taken from
            // the remision, but the modifying user is the logged-in user from the cache.
            AccesoQr acceso= new AccesoQr();
            acceso.idRemision = remision.idRemision;
            acceso.consecutivo = remision.consecutivo;
            acceso.numeroViaje = remision.flujo.numeroViaje;
            acceso.idSucursal = remision.sucursal.idSucursal;
            acceso.usuarioCreacion = remision.usuarioCreacion;
            acceso.usuarioModificacion = UsuarioLoginCache.username;
            // Every record built here starts in the Generado status.
            acceso.estatus = EstatusQr.Generado;

            repositorioAccesoQr.guardar(acceso);
        }

        public int guardarCodigo(long idRemision, int numeroViaje, string usuarioModificacion)
        {
            
            return repositorioAccesoQr.guardarCodigo(idRemision, numeroViaje, usuarioModificacion);
        }

        public AccesoQr validacion(AccesoQr acceso)
        {
         
            return repositorioAccesoQr.validacion(acceso);
        }

        public List<AccesoQr> listadoNotificaciones(string usuario, long idSucursal, List<string> areas)
        {
            return repositorioAccesoQr.listadoNotificaciones(usuario, idSucursal, areas);
        }

        public int cuantosCodigosPendientes(string usuario, long idSucursal, string tipo)
        {
            return repositorioAccesoQr.cuantosCodigosPendientes(usuario, idSucursal, tipo);
        }

        public int omitirCodigo(long idAccesoQr, string usuarioModificacion, string tipo)
        {
            return repositorioAccesoQr.omitirCodigo(idAccesoQr, usuarioModificacion, tipo);
        }
    }
}
