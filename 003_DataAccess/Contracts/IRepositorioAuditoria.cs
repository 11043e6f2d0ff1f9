/*
 * Contract for saving one Auditoria record and returning a long result.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioAuditoria
    {
        long guardar(Auditoria auditoria, TipoConexion tipoConexion);
    }
}
