/*
 * Saves and looks up employees, coordinating the person record, the branch movement log and the
 * area assignment around each employee write. Most calls use the connection type inherited from
 * ModoConexion. A save is also mirrored to the Libre connection when both internet parameters are
 * active in the login cache, and two lookups are pinned to a fixed connection. Saving must handle
 * the person first, because the employee write only proceeds once the person has a non-zero id.
 * Status changes and downloaded records each also write a branch movement entry.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;

namespace Domain.Models
{
    public class EmpleadoModelo : ModoConexion
    {
        /// <summary>
        /// Created once in the constructor and reused by the lookups and writes below.
        /// </summary>
        private IRepositorioEmpleado repositorioEmpleado;

        public EmpleadoModelo()
        {
            repositorioEmpleado = new RepositorioEmpleado();
        }


        /// <summary>
        /// Returns the employee id, or 0 when the person save yields id 0; in that case nothing
        /// else is written. The update branch takes its id from entityUpdate's result, and the id
        /// is only returned when that value is positive.
        /// </summary>
        public long guardar(Empleado empleado)
        {
            long idEmpleado = 0;
            PersonaModelo personaModelo = new PersonaModelo();
            AreaModelo areaModelo = new AreaModelo();
            // The person's new or existing id is written back onto the employee so the employee
            // row references it.
            empleado.persona.idPersona = personaModelo.guardar(empleado.persona);
            if (empleado.persona.idPersona != 0)
            {
                if (empleado.idEmpleado == 0)
                {
                    empleado.idEmpleado = repositorioEmpleado.entityAdd(empleado, tipoConexion);
                    // Both parameters must be active to mirror the insert onto the Libre
                    // connection. The mirror's return value is ignored, so the id comes from the
                    // primary connection.
                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS))
                    {
                        repositorioEmpleado.entityAdd(empleado, TipoConexion.Libre);
                    }
                }
                else
                {
                    empleado.idEmpleado = repositorioEmpleado.entityUpdate(empleado, tipoConexion);
                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS))
                    {
                        repositorioEmpleado.entityUpdate(empleado, TipoConexion.Libre);
                    }
                }
                // The movement log entry is tied to the employee id and then saved, whether or not
                // that id is positive.
                empleado.movimientoSucursal.idEntidad = empleado.idEmpleado;
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.guardar(empleado.movimientoSucursal);
                if (empleado.idEmpleado > 0)
                {
                    // The employee is linked to its area only once a positive id exists.
                    areaModelo.agregarQuitarArea(true, empleado.idEmpleado, empleado.area.idArea, true);
                    idEmpleado = empleado.idEmpleado;
                }
            }
            return idEmpleado;
        }

        public IEnumerable<CatalogoEmpleado> catalogo(long idSucursal)
        {
            return repositorioEmpleado.catalogo(idSucursal, tipoConexion);
        }

        /// <summary>
        /// Returns null when no employee is found. Otherwise the partial person on the row is
        /// replaced by the full record, loaded through PersonaModelo using the id the row carries.
        /// </summary>
        public Empleado empleadoPorId(long idEmpleado)
        {
            Empleado empleado = repositorioEmpleado.empleadoPorId(idEmpleado, tipoConexion);
            if (empleado != null)
            {
                PersonaModelo personaModelo = new PersonaModelo();
                empleado.persona = personaModelo.personaPorId(empleado.persona.idPersona);
            }
            return empleado;
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(Puesto puesto, bool esCombo)
        {
            return repositorioEmpleado.catalogoEmpleadosPorPuesto(puesto, esCombo, tipoConexion);
        }
        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(List<int> puestos, bool esCombo)
        {
            return repositorioEmpleado.catalogoEmpleadosPorPuesto(puestos, esCombo, tipoConexion);
        }

        /// <summary>
        /// For INSERT, the row is added only if validaExistente finds no employee with that id, so
        /// replaying the same record does not insert it twice. Any other movement type updates
        /// directly.
        /// </summary>
        public void guardaMigradoDescargado(Empleado empleado, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.INSERT))
            {
                if (!validaExistente(empleado.idEmpleado))
                {
                    repositorioEmpleado.entityAdd(empleado, tipoConexion);
                }
            }
            else
            {
                repositorioEmpleado.entityUpdate(empleado, tipoConexion);
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // The log goes to Local when the movement status is MIGRADO and to Libre otherwise.
            // The connection is set on the new model before saving.
            movimientoSucursalModelo.tipoConexion = empleado.movimientoSucursal.estatus == (long)TipoMovimientoHistorico.MIGRADO ? TipoConexion.Local : TipoConexion.Libre;
            movimientoSucursalModelo.guardar(empleado.movimientoSucursal);
        }

        /// <summary>
        /// Existence is judged by whether the lookup on the current connection returns a non-null
        /// employee.
        /// </summary>
        private bool validaExistente(long idEmpleado)
        {
            Empleado empleado = repositorioEmpleado.empleadoPorId(idEmpleado, tipoConexion);
            if (empleado == null)
            {
                return false;
            }
            return true;
        }

        public Empleado buscarEmpleadoPorCodigo(string codigoInterno)
        {
            return repositorioEmpleado.buscarEmpleadoPorCodigo(codigoInterno, tipoConexion);
        }

        /// <summary>
        /// The movement log is written only when the repository reports that the status change
        /// succeeded. codigoModelo is parsed as an integer while the log is built, so a non-numeric
        /// value throws after the status has already changed.
        /// </summary>
        public Boolean cambiarEstatusEmpleado(long idEmpleado, string codigoModelo, EstatusEmpleado estatus, string origen)
        {
            Boolean cambioEstatus = repositorioEmpleado.cambiarEstatusEmpleado(idEmpleado, estatus, tipoConexion);
            if (cambioEstatus)
            {
                MovimientoSucursal movimientoSucursal = movimientoSucursalInicializar(idEmpleado, codigoModelo, estatus, origen);
                MovimientoSucursalModelo model = new MovimientoSucursalModelo();
                model.guardar(movimientoSucursal);
            }
            return cambioEstatus;
        }

        /// <summary>
        /// Builds an UPDATE movement stamped with the logged-in user, the current time and the
        /// current branch. Its description embeds the status name and the origin text.
        /// </summary>
        private MovimientoSucursal movimientoSucursalInicializar(long idEntidad, string codigoModelo, EstatusEmpleado estatus, String origen)
        {
            MovimientoSucursal movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.A;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.codigoModelo = Int32.Parse(codigoModelo);
            movimientoSucursal.idEntidad = idEntidad;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            movimientoSucursal.tipoMovimiento = TipoMovimiento.UPDATE;
            movimientoSucursal.descripcion = String.Format("Cambio de estatus a {0} desde proceso de {1}", estatus, origen);
            return movimientoSucursal;
        }

        /// <summary>
        /// Always queries the Libre connection, ignoring the instance's connection type.
        /// </summary>
        public String obtenerCodigoEmpleado()
        {
            return repositorioEmpleado.obtenerCodigoEmpleado(TipoConexion.Libre);
        }

        /// <summary>
        /// Always queries the Local connection, regardless of the instance's connection type.
        /// </summary>
        public String obtenerBuscarClavePersonal(string clavePersonal)
        {
            return repositorioEmpleado.obtenerBuscarClavePersonal(clavePersonal, TipoConexion.Local);
        }
    }
}
