/*
 * Records one audit event. guardar stamps the logged-in user, the local time and the machine name
 * onto the given printer, event and authorizing user. It then passes the Auditoria to the
 * repository on this model's connection and returns the repository's result.
 */
using Common.Cache;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;

namespace Domain.Models
{
    public class AuditoriaModelo : ModoConexion
    {
        private IRepositorioAuditoria repositorioAuditoria;

        public AuditoriaModelo()
        {
            repositorioAuditoria = new RepositorioAuditoria();
        }

        public long guardar(string impresora, string evento, string usuarioAutorizacion)
        {
            Auditoria auditoria = new Auditoria
            {
                evento = evento,
                impresora = impresora,
                usuarioAutorizacion = usuarioAutorizacion,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaCreacion = DateTime.Now,
                maquina = Environment.MachineName
            };
            return repositorioAuditoria.guardar(auditoria, tipoConexion);
        }
    }
}
