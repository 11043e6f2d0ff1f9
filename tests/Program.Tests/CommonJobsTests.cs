/*
 * Unit tests for the text, date, id and hash helpers in Utils and for the Listas and Menus
 * catalogs. They need no database. The diaSemanaString tests pass a TextBox and a diaEntrega by
 * reference and check both after each call, because each call rebuilds the comment sections from
 * the box's current text. dia produces the uppercase Spanish "day-name number" text so that
 * expected values can be built for dates that are not fixed.
 */
using Common.Contpaqi;
using Common.Cache;
using Common.Utils;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Reglas de texto y números de Utils, y los catálogos de Listas y Menus.
    /// </summary>
    public class CommonJobsTests
    {
        private static string dia(DateTime fecha)
        {
            // The es-ES culture is fixed, so the day name does not depend on the machine's
            // culture.
            return fecha.ToString("dddd dd", new CultureInfo("es-ES")).ToUpper();
        }

        [Fact]
        public void diaSemanaStringArmaLasSeccionesDeLosComentarios()
        {
            DateTime martes = new DateTime(2030, 1, 15), jueves = new DateTime(2030, 1, 17);
            TextBox txtComentarios = new TextBox();
            string diaEntrega = "";

            // Each section ends in " | ": the day, then the marked flags *CL LLEVA*, *MEJORAVIT*
            // and *TRANSFER*. The same text is written to the TextBox, and diaEntrega gets the day
            // without a separator.
            string comentarios = Utils.diaSemanaString(martes, false, true, true, txtComentarios, ref diaEntrega, esClienteSeLoLleva: true);

            Assert.Equal("MARTES 15 | *CL LLEVA* | *MEJORAVIT* | *TRANSFER* | ", comentarios);
            Assert.Equal(comentarios, txtComentarios.Text);
            Assert.Equal("MARTES 15", diaEntrega);

            // el usuario agrega una nota; cambia el día, deja de ser transferencia y pasa a express
            txtComentarios.Text += "porton azul";
            // The user's note becomes its own section, in upper case, between the day and the
            // flags. The day is replaced, TRANSFER and MEJORAVIT drop out, and EXPRESS appears.
            Utils.diaSemanaString(jueves, true, false, false, txtComentarios, ref diaEntrega);
            Assert.Equal("JUEVES 17 | PORTON AZUL | *EXPRESS* | ", txtComentarios.Text);

            // limpiar drops the user's notes. For today's date the day is written with the HOY
            // prefix.
            Utils.diaSemanaString(DateTime.Now, false, false, false, txtComentarios, ref diaEntrega, limpiar: true);
            Assert.Equal("HOY " + dia(DateTime.Now) + " | ", txtComentarios.Text);
        }

        [Fact]
        public void diaSemanaStringDeAndamiosYBkpCambianDiaYPeriodo()
        {
            DateTime martes = new DateTime(2030, 1, 15), miercoles = new DateTime(2030, 1, 16);
            TextBox txtComentarios = new TextBox();
            string diaEntrega = "";
            string periodo = "DE:" + martes.ToShortDateString() + " A:20/01/2030 | ";

            // In the overload with an end date and a periodo, the flags appear without asterisks
            // and the periodo follows them. Here diaEntrega keeps its " | " separator.
            Utils.diaSemanaString(martes, false, false, true, txtComentarios, ref diaEntrega, "20/01/2030", ref periodo);

            Assert.Equal("MARTES 15 | TRANSFER | " + periodo, txtComentarios.Text);
            Assert.Equal("MARTES 15 | ", diaEntrega);

            // A new start and end date rebuild periodo as "DE:" + start date + " A:" + end date.
            // EXPRESS is placed after the periodo.
            Utils.diaSemanaString(miercoles, false, true, false, txtComentarios, ref diaEntrega, "25/01/2030", ref periodo);

            Assert.Equal("DE:" + miercoles.ToShortDateString() + " A:25/01/2030 | ", periodo);
            Assert.Equal(dia(miercoles) + " | " + periodo + "EXPRESS | ", txtComentarios.Text);
            Assert.Equal(dia(miercoles) + " | ", diaEntrega);

            txtComentarios.Text = "";
            diaEntrega = "";
            // The BKP variant adds the hour in HH:mm: 10.5 hours after midnight gives 10:30.
            Utils.diaSemanaStringBKP(martes.AddHours(10.5), false, false, true, txtComentarios, ref diaEntrega);
            Assert.Equal("MARTES 15 10:30 | TRANSFER | ", txtComentarios.Text);
        }

        [Fact]
        public void calcularTiempoDescribeMinutosYSegundos()
        {
            DateTime inicio = new DateTime(2026, 12, 10, 8, 0, 0);

            // 125 s gives 2 minutes and 5 seconds, and a part equal to zero is left out. Under a
            // minute, fractional seconds are printed in the current culture, hence string.Format.
            Assert.Equal("2 Minutos y 5 Segundos ", Utils.calcularTiempo(inicio, inicio.AddSeconds(125)));
            Assert.Equal("3 Minutos ", Utils.calcularTiempo(inicio, inicio.AddMinutes(3)));
            Assert.Equal(string.Format("{0} Segundos ", 0.25), Utils.calcularTiempo(inicio, inicio.AddMilliseconds(250)));
        }

        [Fact]
        public void identificadoresTienenLaFormaQueEsperaLaBase()
        {
            string ahora = DateTime.Now.ToString("yyMMddHH");
            // An id is 18 characters: the fixed prefix, then yyMMddHH of the current time, then a
            // part that differs between two consecutive calls.
            string id1 = Utils.ObtenerIdEntidad(new Documento().CODIGO_MODELO), id2 = Utils.ObtenerIdEntidad(new Documento().CODIGO_MODELO);

            Assert.Equal(18, id1.Length);
            Assert.StartsWith("82" + ahora, id1);
            Assert.NotEqual(id1, id2);

            // Both numbers have 18 digits. The first two are the year, and positions 3 and 4 match
            // between calls on the same machine.
            string unico1 = Utils.GenerarNumeroUnico18Digitos(), unico2 = Utils.GenerarNumeroUnico18Digitos();
            Assert.Matches("^[0-9]{18}$", unico1);
            Assert.Equal(ahora.Substring(0, 2), unico1.Substring(0, 2));
            // posiciones 3 y 4: número de equipo
            Assert.Equal(unico1.Substring(2, 2), unico2.Substring(2, 2));
            Assert.Matches("^[0-9]{2}$", Utils.identificadorId());
        }

        [Fact]
        public void sha256YBase64DeArchivo()
        {
            // Lowercase hex SHA-256 of "abc". archivoABase64 encodes the file's raw bytes.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", Utils.GetSha256("abc"));
            string archivo = Path.GetTempFileName();
            File.WriteAllBytes(archivo, new byte[] { 0, 1, 2, 250 });
            Assert.Equal("AAEC+g==", Utils.archivoABase64(archivo));
            File.Delete(archivo);
        }

        [Fact]
        public void fechasNominaYPaginas()
        {
            DateTime lunes = new DateTime(2026, 12, 7), miercoles = new DateTime(2026, 12, 9), viernes = new DateTime(2026, 12, 11);
            // isBetweenDate excludes the start date. isBetweenDateEqual covers the whole end day,
            // so Friday at 23:00 is inside. numeroDiasEntreFechas ignores the hours: Monday 23:00
            // to Friday 01:00 gives 4.
            Assert.True(Utils.isBetweenDate(miercoles, lunes, viernes));
            Assert.False(Utils.isBetweenDate(lunes, lunes, viernes));
            Assert.True(Utils.isBetweenDateEqual(viernes.AddHours(23), lunes, viernes));
            Assert.False(Utils.isBetweenDateEqual(viernes.AddDays(1), lunes, viernes));
            Assert.Equal(4, Utils.numeroDiasEntreFechas(lunes.AddHours(23), viernes.AddHours(1)));

            // Monday to Saturday give 1 to 6 and Sunday gives 0.
            Assert.Equal(new[] { 1, 3, 5, 6, 0 }, new[] { lunes, miercoles, viernes, viernes.AddDays(1), viernes.AddDays(2) }.Select(Utils.diaDeLaSemanaNumeroNomina));

            // hojas de Mensajes.numeroFilasPorPagina - 1 (13) renglones
            Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { 0, 13, 14, 27 }.Select(Utils.numeroPaginas));
        }

        [Fact]
        public void listasDanConexionSqlPorAmbienteYMenusSiempreActivos()
        {
            // The description depends on the environment and the branch. A branch not in the PROD
            // list falls back to the test-server description, and idSucursal is the branch code as
            // a number.
            Assert.Equal(" - [Pruebas SQL]", Listas.conexionStringSql("100010", "DEV").descripcion);
            Assert.Equal(" - [Produccion SQL - Comercial Norte]", Listas.conexionStringSql("100040", "PROD").descripcion);
            Assert.Equal(" - [Produccion SQL - Comercial Sur]", Listas.conexionStringSql("101020", "PROD").descripcion);
            Assert.Equal(" - [Pruebas SQL]", Listas.conexionStringSql("999999", "PROD").descripcion);
            Assert.Equal(101020, Listas.conexionStringSql("101020", "PROD").idSucursal);

            // The first entry is TODAS when true is passed and SELECCIONE... otherwise.
            Assert.Equal("TODAS", Listas.catalogoSucursales(true)[0].descripcion);
            Assert.Equal("SELECCIONE...", Listas.catalogoSucursales()[0].descripcion);
            Assert.Equal("Huinala", Listas.catalogoSucursales().Single(s => s.idCatalogoGenerico == 100020).descripcion);
            Assert.Equal(13, Listas.catalogoConexiones().Count);

            var menu = Menus.getListaMenu();
            // Every always-active menu key must exist in the full menu list.
            Assert.All(Menus.getListaMenuSiempreActivos(), clave => Assert.True(menu.ContainsKey(clave), clave));
        }
    }
}
