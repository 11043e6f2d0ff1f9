/*
 * Runs real local SMTP and FTP servers once per test class through the ServidoresLocales fixture.
 * The tests then send mail and move files with the Utils helpers and check what actually reached
 * the servers. The fixture writes the server scripts and a one-day self-signed certificate into a
 * unique temp folder. It gives SMTP a free port, takes the FTP port from the ftpServer setting,
 * and blocks until each port accepts connections. Tests read results from the Maildir and the FTP
 * root under that folder, and from the local repository under servidorLocal, which each test
 * creates and deletes itself.
 */
using Common.Cache;
using Common.Entities;
using Common.Utils;
using Common.ValueObjects;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Un servidor SMTP (aiosmtpd, con STARTTLS y AUTH LOGIN, que guarda lo recibido en un Maildir) y uno FTP
    /// (pyftpdlib) de Debian en 127.0.0.1, levantados para las pruebas y detenidos al terminar.
    /// </summary>
    public sealed class ServidoresLocales : IDisposable
    {
        /// <summary>
        /// Unique per fixture instance, so scripts, mail and FTP files of concurrent runs do not
        /// mix. Dispose deletes it recursively.
        /// </summary>
        public readonly string carpeta = Path.Combine(Path.GetTempPath(), "pv_" + Guid.NewGuid().ToString("N"));
        public readonly int puertoSmtp;
        /// <summary>
        /// Holds every process started through iniciar, so Dispose can kill the ones still running.
        /// </summary>
        private readonly List<Process> procesos = new List<Process>();

        // SmtpClient de Mono negocia STARTTLS solo con TLS 1.0: el servidor de prueba lo acepta
        private const string SMTP = "import asyncio, ssl, sys\nfrom aiosmtpd.handlers import Mailbox\nfrom aiosmtpd.smtp import SMTP, AuthResult\n" +
            "tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)\ntls.load_cert_chain('cert.pem', 'llave.pem')\n" +
            "tls.minimum_version = ssl.TLSVersion.TLSv1\ntls.set_ciphers('DEFAULT@SECLEVEL=0')\n" +
            "def autenticar(servidor, sesion, sobre, mecanismo, datos):\n    return AuthResult(success=(datos.login, datos.password) == (b'ventas', b'clave'))\n" +
            "async def main():\n    servidor = await asyncio.get_running_loop().create_server(lambda: SMTP(Mailbox('correo'), tls_context=tls, authenticator=autenticar), '127.0.0.1', int(sys.argv[1]))\n" +
            "    await servidor.serve_forever()\nasyncio.run(main())\n";

        // FtpWebRequest de Mono pide SIZE sin mandar antes TYPE I: el servidor de prueba lo responde como en binario
        private const string FTP = "import sys\nfrom pyftpdlib.authorizers import DummyAuthorizer\nfrom pyftpdlib.handlers import FTPHandler\nfrom pyftpdlib.servers import FTPServer\n" +
            "class Manejador(FTPHandler):\n    def ftp_SIZE(self, path):\n        self._current_type = 'i'\n        return FTPHandler.ftp_SIZE(self, path)\n" +
            "Manejador.authorizer = DummyAuthorizer()\nManejador.authorizer.add_user('sistema', '<FTP_PASSWORD>', 'ftp', perm='elradfmw')\n" +
            "FTPServer(('127.0.0.1', int(sys.argv[1])), Manejador).serve_forever()\n";

        public ServidoresLocales()
        {
            // The scripts run with this folder as working directory, so the FTP user's relative
            // home "ftp" resolves here. images and files are the remote folders the tests read
            // back.
            Directory.CreateDirectory(Path.Combine(carpeta, "ftp", "images"));
            Directory.CreateDirectory(Path.Combine(carpeta, "ftp", "files"));
            File.WriteAllText(Path.Combine(carpeta, "smtp.py"), SMTP);
            File.WriteAllText(Path.Combine(carpeta, "ftp.py"), FTP);
            // The key and certificate are written into this folder, where the SMTP script loads
            // them. WaitForExit makes sure they exist before that server starts.
            iniciar("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1 -keyout llave.pem -out cert.pem").WaitForExit();

            // Binding port 0 lets the system choose a free port. The listener is stopped right
            // away so the SMTP server can bind the same port.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            puertoSmtp = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            esperar(iniciar("/usr/bin/python3", "smtp.py " + puertoSmtp), puertoSmtp);

            // The FTP server has to listen on the port from the configured URL, because the upload
            // and download helpers connect through that same setting.
            int puertoFtp = new Uri(ConfigurationManager.AppSettings["ftpServer"]).Port;
            esperar(iniciar("/usr/bin/python3", "ftp.py " + puertoFtp), puertoFtp);
        }

        private Process iniciar(string programa, string argumentos)
        {
            // Standard error is redirected and then drained asynchronously by an empty handler, so
            // the output is discarded without filling the pipe.
            ProcessStartInfo info = new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, WorkingDirectory = carpeta, RedirectStandardError = true };
            Process proceso = Process.Start(info);
            proceso.ErrorDataReceived += (s, e) => { };
            proceso.BeginErrorReadLine();
            procesos.Add(proceso);
            return proceso;
        }

        private static void esperar(Process proceso, int puerto)
        {
            // Tries to connect up to 100 times, 100 ms apart (about ten seconds). It stops early
            // if the process has exited and returns on the first successful connection.
            for (int i = 0; i < 100 && !proceso.HasExited; i++)
            {
                try { using (new TcpClient("127.0.0.1", puerto)) return; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            // Reached on timeout or when the server process exited before accepting connections.
            throw new InvalidOperationException("El servidor del puerto " + puerto + " no inició");
        }

        public List<string> correosRecibidos()
        {
            string nuevos = Path.Combine(carpeta, "correo", "new");
            // Delivered messages appear in the Maildir's new folder. Before the first delivery
            // that folder may not exist, so an empty list is returned.
            return Directory.Exists(nuevos) ? Directory.GetFiles(nuevos).Select(File.ReadAllText).ToList() : new List<string>();
        }

        public void Dispose()
        {
            // Only live processes are killed; the openssl run has already exited.
            foreach (Process proceso in procesos.Where(p => !p.HasExited))
            {
                proceso.Kill();
                proceso.WaitForExit();
            }
            Directory.Delete(carpeta, true);
        }
    }

    public class CorreoFtpTests : IClassFixture<ServidoresLocales>
    {
        private readonly ServidoresLocales servidores;
        /// <summary>
        /// Root of the local image and file repository. It is joined to subfolder names by plain
        /// concatenation, so the configured value must end with a separator.
        /// </summary>
        private readonly string servidorLocal = ConfigurationManager.AppSettings["servidorLocal"];

        public CorreoFtpTests(ServidoresLocales servidores)
        {
            this.servidores = servidores;
        }

        [Fact]
        public void enviarCorreoLlegaConAsuntoDestinatariosYAdjunto()
        {
            // Loads the session, including the current branch, whose copy address shows up as the
            // third recipient below.
            Sesion.iniciar();
            string adjunto = Path.Combine(servidores.carpeta, "F-10.xml");
            File.WriteAllText(adjunto, "<cfdi:Comprobante Folio=\"10\"/>");
            ConfiguracionCorreo configuracion = new ConfiguracionCorreo { host = "127.0.0.1", port = servidores.puertoSmtp, username = "ventas", password = "clave", from = "facturas@correo.example" };
            // The callback is process-wide and affects every later TLS connection. It is saved
            // here and restored in finally.
            var validacionPrevia = ServicePointManager.ServerCertificateValidationCallback;
            // el certificado del servidor de prueba es autofirmado
            ServicePointManager.ServerCertificateValidationCallback = (o, certificado, cadena, errores) => true;
            try
            {
                // Recipients are separated by "*#*". The subject gets " - [MA]" appended, and the
                // branch copy address is added after the given recipients.
                Utils.enviarCorreo("Factura F-10", ElementoMail.CFDI, "cliente@correo.example*#*pagos@correo.example", new List<string> { adjunto }, configuracion, mostrarMsg: false, nombreReceptor: "Juan Perez");

                string correo = servidores.correosRecibidos().Single();
                Assert.Contains("Subject: Factura F-10 - [MA]", correo);
                Assert.Contains("X-MailFrom: facturas@correo.example", correo);
                Assert.Contains("X-RcptTo: cliente@correo.example, pagos@correo.example, compras.sucursal.a@correo.example", correo);
                Assert.Contains("F-10.xml", correo);
                // The attachment travels base64-encoded, so its exact encoding must appear in the
                // raw message.
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(adjunto)), correo);
                // el adjunto queda libre tras el envío
                using (new FileStream(adjunto, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }

                // una dirección inválida detiene el envío; en una factura solo se omite, y no lleva copia
                Assert.True(Utils.IsMailValid("cliente@correo.example"));
                Assert.False(Utils.IsMailValid("cliente.correo.example"));
                Assert.False(Utils.IsMailValid(" "));
                // One invalid address in a ';' list abandons the whole send, so the mailbox still
                // holds a single message.
                Utils.enviarCorreo("Orden 5", ElementoMail.CFDI, "cliente@correo.example;cliente.correo.example", null, configuracion, mostrarMsg: false);
                Assert.Single(servidores.correosRecibidos());
                // With esFactura true, the invalid address is dropped and no branch copy is added,
                // leaving only the valid recipient.
                Utils.enviarCorreo("Factura F-11", ElementoMail.CFDI, "cliente@correo.example;cliente.correo.example", null, configuracion, mostrarMsg: false, esFactura: true);
                string factura = servidores.correosRecibidos().Single(c => c.Contains("Factura F-11"));
                Assert.Contains("X-RcptTo: cliente@correo.example\n", factura.Replace("\r", ""));

                // sin sucursal cargada se envía sin copia
                UsuarioLoginCache.sucursalActual = null;
                // Without a branch, the message still goes out with no copy, bringing the total to
                // three.
                Utils.enviarCorreo("Orden 6", ElementoMail.CFDI, "cliente@correo.example", null, configuracion, mostrarMsg: false);
                Assert.Equal(3, servidores.correosRecibidos().Count);
            }
            finally
            {
                // Reloads the session so the nulled branch does not carry over into later tests.
                Sesion.iniciar();
                ServicePointManager.ServerCertificateValidationCallback = validacionPrevia;
            }
        }

        [Fact]
        public void guardarImagenLaSubeAlFtpDondeValidarArchivoLaEncuentra()
        {
            string imagenes = servidorLocal + "images/";
            Directory.CreateDirectory(imagenes);
            try
            {
                string foto = Path.Combine(servidores.carpeta, "foto.JPG");
                // The extension is uppercase on purpose. The uploaded copy must be named after the
                // id with a lowercase ".jpg".
                File.WriteAllBytes(foto, new byte[] { 255, 216, 1, 2 });

                Assert.True(Utils.guardarImagen(501, foto));

                Assert.Equal(new byte[] { 255, 216, 1, 2 }, File.ReadAllBytes(Path.Combine(servidores.carpeta, "ftp", "images", "501.jpg")));
                // validarArchivoFtp checks by name whether the file exists in the remote images
                // folder.
                Assert.True(Utils.validarArchivoFtp(ArchivoFTP.IMAGEN, "501.jpg"));
                Assert.False(Utils.validarArchivoFtp(ArchivoFTP.IMAGEN, "502.jpg"));

                // subirImagenFtp sube la imagen que ya está en el repositorio local, y sin ella no sube nada
                Assert.False(Utils.subirImagenFtp(502));
                // subirImagenFtp takes "<id>.jpg" from the local repository's images folder. With
                // that file present, the upload succeeds.
                File.WriteAllBytes(imagenes + "502.jpg", new byte[] { 7 });
                Assert.True(Utils.subirImagenFtp(502));
                Assert.True(Utils.validarArchivoFtp(ArchivoFTP.IMAGEN, "502.jpg"));
            }
            finally
            {
                Directory.Delete(imagenes, true);
            }
        }

        [Fact]
        public void subirArchivoFtpYObtenerArchivoSqlFtpLoDescarga()
        {
            string archivos = servidorLocal + "files/";
            Directory.CreateDirectory(archivos);
            try
            {
                string respaldo = Path.Combine(servidores.carpeta, "respaldo.sql");
                File.WriteAllText(respaldo, "insert into producto values (1);");

                // Uploads the local file under the remote name "ventas.sql" into the files folder.
                Assert.True(Utils.subirArchivoFtp(ArchivoFTP.ARCHIVO_PLANO, respaldo, ConfigurationManager.AppSettings["ftpServer"], "ventas.sql"));
                // Returns 0 both for an existing file and for a missing one. Only the local files
                // folder shows which one was downloaded.
                Assert.Equal(0, Utils.obtenerArchivoSqlFtp(ArchivoFTP.ARCHIVO_PLANO, "ventas.sql"));
                Assert.Equal(0, Utils.obtenerArchivoSqlFtp(ArchivoFTP.ARCHIVO_PLANO, "compras.sql"));

                Assert.Equal("insert into producto values (1);", File.ReadAllText(archivos + "ventas.sql"));
                // A missing remote file leaves no local file behind.
                Assert.False(File.Exists(archivos + "compras.sql"));
            }
            finally
            {
                Directory.Delete(archivos, true);
            }
        }
    }
}
