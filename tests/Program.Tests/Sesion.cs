using Common.Cache;
using Common.Entities;
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// Lo que el inicio de sesión del programa deja en UsuarioLoginCache: el usuario y la sucursal.
    /// </summary>
    public static class Sesion
    {
        /// <summary>
        /// UsuarioLoginCache is static and shared. Each test class calls this before every test,
        /// and the assembly runs its tests one at a time.
        /// </summary>
        public static void iniciar()
        {
            UsuarioLoginCache.idUsuario = 1;
            UsuarioLoginCache.username = "CAJERO1";
            UsuarioLoginCache.nombreUsuario = "Cajero Uno";
            UsuarioLoginCache.permisos = new List<string>();
            UsuarioLoginCache.sucursalActual = new Sucursal { idSucursal = 100010, abreviatura = "MA" };
        }
    }
}
