/*
 * Pass-through to IRepositorioSello for folder structures and their branch-level copies. It reads
 * the base structure under a parent level, saves a branch structure, reads branch structures by
 * branch and parent or by code, and filters them under a main code. Three separate update calls
 * cover general data, progress and removal. None of these calls pass a connection type, so the
 * model's tipoConexion has no effect here.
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
    public class SelloModelo : ModoConexion
    {
        private IRepositorioSello repositorioSello;
        public SelloModelo()
        {
            repositorioSello = new RepositorioSello();
        }

        public List<EstructuraCarpetas> obtenerEstructura(string nivelPadre)       
        {
            return this.repositorioSello.obtenerEstructura(nivelPadre);
        }

        public EstructuraSucursal guardarEstructuraSucursal(EstructuraSucursal estructuraSucursal)
        {
            return this.repositorioSello.guardarEstructuraSucursal(estructuraSucursal);
        }

        public List<EstructuraSucursal> obtenerEstructuraSucursal(string sucursal,string padre, bool todos = false)
        {
            return this.repositorioSello.obtenerEstructuraSucursal(sucursal,padre, todos);
        }

        public EstructuraSucursal obtenerEstructuraSucursal(string codigo)
        {
            return this.repositorioSello.obtenerEstructuraSucursal(codigo);
        }

        public List<EstructuraSucursal> filtroEstructuraSucursal(string filtro,string codigoPrincipal)
        {
            return this.repositorioSello.filtroEstructuraSucursal(filtro, codigoPrincipal);
        }

        public bool actualizarEstructuraSucursal(EstructuraSucursal estructuraSucursal)
        {
            return this.repositorioSello.actualizarEstructuraSucursal(estructuraSucursal);
        }

        public bool actualizarEstructuraAvance(EstructuraSucursal estructuraSucursal)
        {
            return this.repositorioSello.actualizarEstructuraAvance(estructuraSucursal);
        }
        /// <summary>
        /// Removal goes through an update call that returns a bool, like the other two actualizar
        /// methods, not a delete with a row count.
        /// </summary>
        public bool actualizarEstructuraEliminar(EstructuraSucursal estructuraSucursal)
        {
            return this.repositorioSello.actualizarEstructuraEliminar(estructuraSucursal);
        }

        
    }
   
}
