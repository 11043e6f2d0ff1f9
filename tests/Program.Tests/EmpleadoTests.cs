/*
 * Exercises the employee model against a live database. Each test builds employees with the helper
 * methods, saves them through EmpleadoModelo, and checks the result both through the model's read
 * methods and with direct SQL counts. The constructor opens a session and seeds the branch,
 * country and job rows that saved employees point to, so each test starts with those lookups
 * present. Saving attaches a branch movement record to the employee. Most tests check that this
 * record is filled in on success or left untouched when nothing is saved.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    public class EmpleadoTests
    {
        public EmpleadoTests()
        {
            // Runs before any helper call, because the helpers read the current branch and user
            // name from UsuarioLoginCache.
            Sesion.iniciar();
            // Starts each test with an empty active-parameter list rather than whatever an earlier
            // test left in the static cache.
            UsuarioLoginCache.parametrosActivos = new List<string>();
            // insert ignore skips rows whose key already exists, so this seeding can run before
            // every test without failing on duplicates. Branch 100010 with abbreviation MA is what
            // the read-back and catalog assertions expect.
            BaseDatos.valor<long>("insert ignore into sucursal (idSucursal, descripcion, abreviatura) values (100010, 'MIGUEL ALEMAN', 'MA')");
            BaseDatos.valor<long>("insert ignore into pais (clave, nacionalidad) values ('MX', 'MEXICANA')");
            // Jobs 1 to 3 back the puesto ids passed to the helper; the catalog assertion expects
            // job 1 to read back as its description.
            BaseDatos.valor<long>("insert ignore into puesto (idPuesto, descripcion) values (1, 'CHOFER'), (2, 'VENDEDOR'), (3, 'ALMACENISTA')");
        }

        /// <summary>
        /// Builds a fresh INSERT movement stamped with the current branch and user. guardar fills
        /// in its idEntidad and idMovimientoSucursal, so a movement that has already been used is
        /// replaced before the next save.
        /// </summary>
        private static MovimientoSucursal movimiento(string descripcion)
        {
            return new MovimientoSucursal
            {
                descripcion = descripcion,
                tipoMovimiento = TipoMovimiento.INSERT,
                codigoModelo = 10,
                idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaCreacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now
            };
        }

        /// <summary>
        /// Builds an unsaved employee with a new person and fixed data, varying only the code,
        /// first name, job and delivery flag. The personal key and the attention name come from the
        /// arguments: code 201 gives key K201, and the attention name is the first name in upper
        /// case. The search test looks both of these up.
        /// </summary>
        private static Empleado nuevo(string codigo, string nombre, int idPuesto, bool realizaEntregas = false)
        {
            return new Empleado
            {
                codigo = codigo,
                persona = new Persona
                {
                    nombre = nombre, apellidoPaterno = "Pérez", apellidoMaterno = "López", fechaNacimiento = new DateTime(1990, 3, 15),
                    curp = "PELJ900315HNLRPN01", rfc = "PELJ900315AB1", tipoPersona = new CatalogoTipoPersona { tipoPersona = "F" },
                    usuarioCreacion = UsuarioLoginCache.username, fechaCreacion = DateTime.Now,
                    usuarioModificacion = UsuarioLoginCache.username, fechaModificacion = DateTime.Now
                },
                sucursal = UsuarioLoginCache.sucursalActual,
                estatus = EstatusEmpleado.ACTIVO,
                telefono = "8181000000", celular = "8112345678",
                puesto = new Puesto { idPuesto = idPuesto },
                categoria = new Categoria { idCategoria = 1 },
                area = new Area { idArea = 5 },
                seguroSocial = "12345678901", sueldo = 1800, fechaIngreso = new DateTime(2024, 1, 8),
                nacionalidad = "MX", clavePersonal = "K" + codigo, atiende = nombre.ToUpper(), realizaEntregas = realizaEntregas,
                usuarioCreacion = UsuarioLoginCache.username, fechaCreacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username, fechaModificacion = DateTime.Now,
                movimientoSucursal = movimiento("Alta de empleado")
            };
        }

        [Fact]
        public void guardarNuevoYActualizarSeLeenPorIdYCatalogo()
        {
            EmpleadoModelo modelo = new EmpleadoModelo();
            Empleado juan = nuevo("101", "Juan", 1);

            // On a new employee, guardar returns the generated id and writes it into the attached
            // movement.
            long idEmpleado = modelo.guardar(juan);
            Assert.True(idEmpleado > 0);
            Assert.Equal(idEmpleado, juan.movimientoSucursal.idEntidad);
            Assert.True(juan.movimientoSucursal.idMovimientoSucursal > 0);

            // Changes a field of both the employee and its person and attaches a new movement
            // describing the change. Saving the same object again is expected to update it and
            // return the same id.
            juan.sueldo = 2100;
            juan.persona.apellidoMaterno = "Garza";
            juan.movimientoSucursal = movimiento("Cambio de sueldo");
            Assert.Equal(idEmpleado, modelo.guardar(juan));

            // Reading back checks that the update reached both the employee and the person, and
            // that the joined person type, branch and area come through.
            Empleado leido = modelo.empleadoPorId(idEmpleado);
            Assert.Equal(2100, leido.sueldo);
            Assert.Equal("Garza", leido.persona.apellidoMaterno);
            Assert.Equal("F", leido.persona.tipoPersona.tipoPersona);
            Assert.Equal("MA", leido.sucursal.abreviatura);
            Assert.Equal(5, leido.area.idArea);
            // Exactly one area row after two saves: the update must not add a second employee_area
            // row.
            Assert.Equal(1, BaseDatos.valor<long>("select count(0) from empleado_area where idEmpleado=@idEmpleado and idArea=5", new { idEmpleado }));

            // The catalog name joins the first name and both surnames, so it shows the updated
            // maternal surname. Nationality and job come from the seeded country and job rows.
            CatalogoEmpleado enCatalogo = modelo.catalogo(100010).Single(e => e.idEmpleado == idEmpleado);
            Assert.Equal("Juan Pérez Garza", enCatalogo.empleado);
            Assert.Equal("MEXICANA", enCatalogo.nacionalidad);
            Assert.Equal("CHOFER", enCatalogo.puesto);
            // Called with argument 0, the catalog is also expected to list the employee as active.
            Assert.Contains(modelo.catalogo(0), e => e.idEmpleado == idEmpleado && e.estatus == EstatusEmpleado.ACTIVO);
        }

        [Fact]
        public void busquedasPorPuestoCodigoYClave()
        {
            EmpleadoModelo modelo = new EmpleadoModelo();
            // The first employee has job 2 and makes deliveries; the second has job 3 and does
            // not. The second employee's code, 99001, drives the next-code check below.
            long pedro = modelo.guardar(nuevo("201", "Pedro", 2, true));
            long luis = modelo.guardar(nuevo("99001", "Luis", 3));

            // With the flag set to true, the first entry is a row with id -1 placed ahead of the
            // real employees. The list overload called with false below adds no such row.
            List<CatalogoChofer> vendedores = modelo.catalogoEmpleadosPorPuesto(new Puesto { idPuesto = 2 }, true).ToList();
            Assert.Equal(-1, vendedores[0].idEmpleado);
            Assert.Contains(vendedores, c => c.idEmpleado == pedro && c.chofer == "Pedro Pérez López");
            // Job id 4 is not seeded. The model is expected to answer it with employees that make
            // deliveries, so the delivering employee appears and the other does not.
            Assert.Contains(modelo.catalogoEmpleadosPorPuesto(new Puesto { idPuesto = 4 }, false), c => c.idEmpleado == pedro);
            Assert.DoesNotContain(modelo.catalogoEmpleadosPorPuesto(new Puesto { idPuesto = 4 }, false), c => c.idEmpleado == luis);
            List<CatalogoChofer> porPuestos = modelo.catalogoEmpleadosPorPuesto(new List<int> { 2, 3 }, false).ToList();
            Assert.Contains(porPuestos, c => c.idEmpleado == luis);
            Assert.DoesNotContain(porPuestos, c => c.idEmpleado == -1);

            // Looks up by code, and by personal key K201, which returns the upper-cased attention
            // name set by the helper.
            Assert.Equal(pedro, modelo.buscarEmpleadoPorCodigo("201").idEmpleado);
            Assert.Equal("PEDRO", modelo.obtenerBuscarClavePersonal("K201"));
            // The next free code is expected to be one above 99001, the largest code these tests
            // save.
            Assert.Equal("99002", modelo.obtenerCodigoEmpleado());
        }

        [Fact]
        public void cambiarEstatusRegistraMovimientoYSacaAlEmpleadoDeLosActivos()
        {
            EmpleadoModelo modelo = new EmpleadoModelo();
            long idEmpleado = modelo.guardar(nuevo("301", "Ana", 2));

            // Suspending returns true and logs a movement recorded with mode A. Its description
            // combines the new status name with the origin text passed as the last argument.
            Assert.True(modelo.cambiarEstatusEmpleado(idEmpleado, "10", EstatusEmpleado.SUSPENDIDO, "nómina"));
            Assert.Equal(EstatusEmpleado.SUSPENDIDO, modelo.empleadoPorId(idEmpleado).estatus);
            Assert.Equal((long)ModoMovimiento.A, BaseDatos.valor<long>("select modoMovimiento from movimiento_sucursal where idEntidad=@idEmpleado and descripcion='Cambio de estatus a SUSPENDIDO desde proceso de nómina'", new { idEmpleado }));
            // A suspended employee drops out of the branch catalog, and the code lookup returns
            // null.
            Assert.DoesNotContain(modelo.catalogo(100010), e => e.idEmpleado == idEmpleado);
            Assert.Null(modelo.buscarEmpleadoPorCodigo("301"));
        }

        [Fact]
        public void guardaMigradoDescargadoInsertaSoloSiNoExiste()
        {
            EmpleadoModelo modelo = new EmpleadoModelo();
            Empleado migrado = nuevo("401", "Rosa", 1);
            // A migrated record arrives with its own ids: the person is saved first, the employee
            // id 7777 is set by hand, and the movement is marked MIGRADO.
            migrado.persona.idPersona = new PersonaModelo().guardar(migrado.persona);
            migrado.idEmpleado = 7777;
            migrado.movimientoSucursal.idEntidad = 7777;
            migrado.movimientoSucursal.estatus = (int)TipoMovimientoHistorico.MIGRADO;

            // A second INSERT for an id that already exists is ignored, so the changed phone
            // number is not stored; only the UPDATE below applies it.
            modelo.guardaMigradoDescargado(migrado, TipoMovimiento.INSERT);
            migrado.telefono = "8180000001";
            modelo.guardaMigradoDescargado(migrado, TipoMovimiento.INSERT);
            Assert.Equal("8181000000", modelo.empleadoPorId(7777).telefono);

            modelo.guardaMigradoDescargado(migrado, TipoMovimiento.UPDATE);
            Assert.Equal("8180000001", modelo.empleadoPorId(7777).telefono);
            // Three movements for three calls: each call records a movement, including the ignored
            // insert.
            Assert.Equal(3, BaseDatos.valor<long>("select count(0) from movimiento_sucursal where idEntidad=7777"));
        }

        [Fact]
        public void actualizarSinRegistroNoGuardaNada()
        {
            EmpleadoModelo modelo = new EmpleadoModelo();
            // With person and employee ids that match no rows, guardar returns 0 and the movement
            // keeps id 0.
            Empleado sinPersona = nuevo("501", "Nadie", 1);
            sinPersona.persona.idPersona = 999999;
            sinPersona.idEmpleado = 999999;
            Assert.Equal(0, modelo.guardar(sinPersona));
            Assert.Equal(0, sinPersona.movimientoSucursal.idMovimientoSucursal);

            Empleado sinEmpleado = nuevo("502", "Nadie", 1);
            // Here the person exists but employee 888888 does not. Still nothing is saved, not
            // even the area row.
            sinEmpleado.persona.idPersona = new PersonaModelo().guardar(sinEmpleado.persona);
            sinEmpleado.idEmpleado = 888888;
            Assert.Equal(0, modelo.guardar(sinEmpleado));
            Assert.Null(modelo.empleadoPorId(888888));
            Assert.Equal(0, BaseDatos.valor<long>("select count(0) from empleado_area where idEmpleado=888888"));
        }

        [Fact]
        public void cambiarEstatusDeEmpleadoInexistenteNoRegistraMovimiento()
        {
            EmpleadoModelo modelo = new EmpleadoModelo();
            // A missing employee gives false, and no movement row is written.
            Assert.False(modelo.cambiarEstatusEmpleado(555555, "10", EstatusEmpleado.INACTIVO, "nómina"));
            Assert.Equal(0, BaseDatos.valor<long>("select count(0) from movimiento_sucursal where idEntidad=555555"));
        }
    }
}
