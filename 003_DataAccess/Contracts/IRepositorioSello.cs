/*
 * Contract for a folder structure and its per-branch entries. It reads folders under a parent
 * level and saves a branch entry. It fetches entries by branch and parent (or all), by code, or by
 * a filter within a main code. It updates an entry, its progress or its deletion. None of these
 * methods takes a TipoConexion.
 */
using Common.Entities;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioSello
    {
        List<EstructuraCarpetas> obtenerEstructura(string nivelPadre);
        EstructuraSucursal guardarEstructuraSucursal(EstructuraSucursal estructuraSucursal);
        List<EstructuraSucursal> obtenerEstructuraSucursal(string sucursal, string padre, bool todos);
        EstructuraSucursal obtenerEstructuraSucursal(string codigo);
        List<EstructuraSucursal> filtroEstructuraSucursal(string filtro, string codigoPrincipal);
        bool actualizarEstructuraSucursal(EstructuraSucursal estructuraSucursal);
        bool actualizarEstructuraAvance(EstructuraSucursal estructuraSucursal);
        bool actualizarEstructuraEliminar(EstructuraSucursal estructuraSucursal);
    }
}
