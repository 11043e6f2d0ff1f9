/*
 * Runs the library the way a form would. It fills the login cache, saves two holidays dated in the
 * current year through DiaFestivoModelo, then prints each holiday that diasFestivos returns for
 * that year.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using Domain.Models;
using System;

namespace Example
{
    /// <summary>
    /// Uso de la biblioteca como lo haría una forma del programa: inicia la sesión, guarda dos días
    /// festivos y lista los del año.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Must come first, because diaFestivo copies the user name and the current branch id
            // into the audit fields and the MovimientoSucursal.
            UsuarioLoginCache.username = "ADMIN";
            UsuarioLoginCache.sucursalActual = new Sucursal { idSucursal = 100010, abreviatura = "MA" };

            // Both dates use this year, so the listing below asks for the same year the new dates
            // fall in.
            int anio = DateTime.Today.Year;
            DiaFestivoModelo diaFestivoModelo = new DiaFestivoModelo();
            diaFestivoModelo.guardar(diaFestivo(new DateTime(anio, 9, 16), "Día de la Independencia"));
            diaFestivoModelo.guardar(diaFestivo(new DateTime(anio, 12, 25), "Navidad"));

            Console.WriteLine("Días festivos de {0}:", anio);
            foreach (DiaFestivo dia in diaFestivoModelo.diasFestivos(anio))
            {
                Console.WriteLine("  {0:yyyy-MM-dd}  {1}", dia.fecha, dia.descripcion);
            }
        }

        private static DiaFestivo diaFestivo(DateTime fecha, string descripcion)
        {
            // Each holiday carries a MovimientoSucursal of type INSERT from the current branch,
            // with the same user as the holiday.
            return new DiaFestivo
            {
                fecha = fecha,
                descripcion = descripcion,
                estatus = 1,
                usuarioCreacion = UsuarioLoginCache.username,
                fechaCreacion = DateTime.Now,
                usuarioModificacion = UsuarioLoginCache.username,
                fechaModificacion = DateTime.Now,
                movimientoSucursal = new MovimientoSucursal
                {
                    descripcion = "Alta de día festivo",
                    tipoMovimiento = TipoMovimiento.INSERT,
                    idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal,
                    usuarioCreacion = UsuarioLoginCache.username,
                    fechaCreacion = DateTime.Now,
                    usuarioModificacion = UsuarioLoginCache.username,
                    fechaModificacion = DateTime.Now
                }
            };
        }
    }
}
