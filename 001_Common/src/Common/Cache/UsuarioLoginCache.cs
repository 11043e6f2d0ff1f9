/*
 * Holds the current session in static members visible to the whole process: the user's
 * identifiers, permission and branch lists, the current Sucursal, menu data, printers and machine
 * type. None of the auto-properties has an initializer, so until they are assigned, objects and
 * collections are null, numbers are 0 and logged is false. Only sistema is readonly, and
 * VERSION_APP starts as "0.0.0". dictionaryMenu and listaMenuSiempreActivos have the same types
 * that Menus.getListaMenu and Menus.getListaMenuSiempreActivos return.
 */
using Common.Entities;
using System.Collections.Generic;

namespace Common.Cache
{
    public static class UsuarioLoginCache
    {
        public static readonly string sistema = "PV";
        public static bool actualizandoAplicacion = false;
        public static string VERSION_APP = "0.0.0";

        public static long idUsuario { get; set; }
        public static string username { get; set; }
        public static string password { get; set; }
        public static string atiende { get; set; }
        public static int estatus { get; set; }
        public static long idEmpleado { get; set; }
        public static long idPersona { get; set; }
        public static List<string> permisos { get; set; }
        public static List<string> sucursales { get; set; }
        public static Sucursal sucursalActual { get; set; }
        public static Dictionary<string, string> dictionaryMenu { get; set; }
        public static List<string> listaMenuSiempreActivos { get; set; }
        public static bool logged { get; set; }
        public static string nombreUsuario { get; set; }
        public static IEnumerable<ConfiguracionImpresoras> impresoras { get; set; }
        public static ImpresionSucursal impresionSucursal { get; set; }
        public static List<string> parametrosActivos { get; set; }
        public static TipoEquipo tipoEquipo { get; set; }
    }
}
