/*
 * Contract for spare parts and their use in truck services. Parts are added, updated, listed,
 * offered as a catalog and loaded by id, and a code is checked together with an idRefaccion.
 * RefaccionServicio links are saved, validated, changed in quantity, listed per idServicioCamion
 * and deleted. entityList, catalogo and categoriaRefaccion take no TipoConexion.
 */
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioRefaccion
    {
        long entityAdd(Refaccion refaccion, TipoConexion tipoConexion);
        long entityUpdate(Refaccion refaccion, TipoConexion tipoConexion);
        IEnumerable<Refaccion> entityList();
        IEnumerable<Refaccion> catalogo(bool esCombo);
        Refaccion refaccionPorId(long idRefaccion, TipoConexion tipoConexion);
        long guardarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
        bool validarRefaccionServicio(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
        int actualizarCantidadServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
        List<RefaccionServicio> refaccionesServicio(long idServicioCamion, TipoConexion tipoConexion);
        int eliminarServicioRefaccion(RefaccionServicio refaccionServicio, TipoConexion tipoConexion);
        bool validarCodigoExistente(string codigo, long idRefaccion, TipoConexion tipoConexion);
        List<CategoriaRefaccion> categoriaRefaccion();
    }
}
