/*
 * Exercises infrastructure classes against real resources. FTPClient runs against a pyftpdlib
 * server started once for the whole class through IClassFixture. ClientPrinterModel installs with
 * a real PrintersService. The framework's InteractionRequest and ClientModel validation run in
 * memory. The FTP server is a child python3 process on a free loopback port with a single user; it
 * is killed and its folder removed once the class's tests are done.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.Framework.Interaction;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.Models;
using CALRITRA.Compagnons.VALMETOR.Models.IO;
using Prism.Events;
using Xunit;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    /// <summary>A real FTP server (Debian's pyftpdlib) on a free loopback port, for the tests of one class.</summary>
    public sealed class LoopbackFtpServer : IDisposable
    {
        public const string User = "valmetor", Password = "s3cret";
        /// <summary>
        /// Chosen once per fixture: FreePort binds port 0, reads the number and releases it.
        /// </summary>
        public readonly int Port = FreePort();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "valmetor-ftp-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        public LoopbackFtpServer()
        {
            Directory.CreateDirectory(folder);
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {Port} -w -d {folder} -u {User} -P {Password}") { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is read asynchronously and discarded, so the child process is never
            // held up by a full pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // The loop has no exit condition and retries every 100 ms. It ends when a connection
            // succeeds, or when the filter lets a SocketException escape the constructor, after 15
            // seconds or once the process has exited.
            for (DateTime end = DateTime.Now.AddSeconds(15); ; Thread.Sleep(100))
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) when (DateTime.Now < end && !process.HasExited) { }
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kills only a server still running, and waits up to 5 seconds for it before deleting
            // its folder.
            if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); }
            process.Dispose();
            Directory.Delete(folder, true);
        }
    }

    public class InfrastructureTests : IClassFixture<LoopbackFtpServer>
    {
        private readonly LoopbackFtpServer ftp;

        public InfrastructureTests(LoopbackFtpServer ftp) { this.ftp = ftp; }

        // Built as ConfigurationViewModel.MailevaFTPServerTest builds it.
        private static FTPClient Client(int port, string password) =>
            new FTPClient("127.0.0.1", port, false, LoopbackFtpServer.User, password, true, 10000, 1, string.Empty, "", 80, "", "");

        [Fact]
        public void FTPClientOpensAndClosesOnALoopbackServer()
        {
            var client = Client(ftp.Port, LoopbackFtpServer.Password);
            client.Open();
            client.Close();
        }

        [Fact]
        public void FTPClientOpenFailsOnAWrongPasswordAndOnAClosedPort()
        {
            var wrongPassword = Client(ftp.Port, "wrong");
            Assert.Throws<WebException>(() => wrongPassword.Open());
            wrongPassword.Close();

            // A port just released by FreePort has no listener, so Open is refused and, as with a
            // wrong password, surfaces as a WebException; Close is still called on each failed
            // client.
            var closedPort = Client(LoopbackFtpServer.FreePort(), LoopbackFtpServer.Password);
            Assert.Throws<WebException>(() => closedPort.Open());
            closedPort.Close();
        }

        [Fact]
        public async Task ClientPrinterInstallPublishesItsProgressUpTo100AndRefusesABlankName()
        {
            var events = new EventAggregator();
            var ended = new TaskCompletionSource<ClientPrinterInstallProgress>();
            // Several events may report 100; TrySetResult keeps the first and ignores the rest.
            events.GetEvent<ClientPrinterInstallEvent>().Subscribe(p => { if (p.Percent == 100) ended.TrySetResult(p); });

            using (var clientPrinter = new ClientPrinterModel(new PrintersService(), events))
            {
                await clientPrinter.InstallAsync("VALMETOR");
                // WhenAny against a 10-second delay acts as a timeout: the assertion fails if the
                // delay finishes first.
                Assert.Same(ended.Task, await Task.WhenAny(ended.Task, Task.Delay(10000)));
                Assert.Equal(PrintersServiceMessages.InstallationEnded, (await ended.Task).Title);
                Assert.False((await ended.Task).Error);

                // A whitespace-only name is refused with an ArgumentException whose message starts
                // with the localized IsNullOrEmpty text.
                Assert.StartsWith(Messages.ArgumentException_IsNullOrEmpty, (await Assert.ThrowsAsync<ArgumentException>(() => clientPrinter.InstallAsync(" "))).Message);
            }
        }

        [Fact]
        public async Task ClientPrinterInstallRunsAgainOnceEndedAndAfterAnAbort()
        {
            using (var clientPrinter = new ClientPrinterModel(new PrintersService(), new EventAggregator()))
            {
                // Passes when a finished install can be started again, and again after
                // AbortInstall, without throwing.
                await clientPrinter.InstallAsync("VALMETOR");
                await clientPrinter.InstallAsync("VALMETOR");

                clientPrinter.AbortInstall();
                await clientPrinter.InstallAsync("VALMETOR");
            }
        }

        [Fact]
        public void InteractionRequestRaisesItsEventWithTheContextAndTheCallback()
        {
            var request = new InteractionRequest<Notification>();
            var notification = new Notification { Title = "VALMETOR", Content = "Erreur" };
            InteractionRequestedEventArgs raised = null;
            Notification calledBack = null;
            // The handler calls the callback itself. So both the context and the callback's
            // argument can be checked to be the very notification passed to Raise.
            request.Raised += (s, e) => { raised = e; e.Callback(); };

            request.Raise(notification, n => calledBack = n);

            Assert.Same(notification, raised.Context);
            Assert.Same(notification, calledBack);
        }

        private class Model : ClientModel
        {
            public string Directory { get; set; }

            /// <summary>
            /// A null property name is the change notification for every property.
            /// </summary>
            public void RaiseAllChanged() => RaisePropertyChanged(null);
        }

        [Fact]
        public void SetPropertyErrorSetsAndAnEmptyMessageClears()
        {
            var model = new Model();

            model.SetPropertyError(() => model.Directory, "Dossier non défini");
            Assert.True(model.HasErrors);
            Assert.Equal(new[] { "Dossier non défini" }, model.GetErrors(nameof(Model.Directory)).Cast<string>());
            // A null name, meaning every property changed, is skipped by the validation.
            model.RaiseAllChanged();
            Assert.True(model.HasErrors);

            // An empty message removes the error, leaving HasErrors false and no errors for the
            // property.
            model.SetPropertyError(() => model.Directory, string.Empty);
            Assert.False(model.HasErrors);
            Assert.Empty(model.GetErrors(nameof(Model.Directory)));
        }
    }
}
