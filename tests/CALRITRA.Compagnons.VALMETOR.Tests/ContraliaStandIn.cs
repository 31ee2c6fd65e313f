using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    /// <summary>
    /// Builds the Contralia stand-in (stubs/ContraliaService; `dotnet test` builds only the test
    /// projects), starts it on a free loopback port for the tests of one class, and stops it afterwards.
    /// </summary>
    public sealed class ContraliaStandIn : IDisposable
    {
        public const string User = "demo", Password = "secret";

        private readonly Process _process;

        public string Url { get; }

        public ContraliaStandIn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "VALMETOR.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = typeof(ContraliaStandIn).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;
            string project = Path.Combine(root, "stubs", "ContraliaService");
            using (var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\" -c " + configuration + " --nologo -v q") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = build.StandardOutput.ReadToEnd();
                build.WaitForExit();
                if (build.ExitCode != 0)
                    throw new InvalidOperationException("The Contralia stand-in did not build:\n" + output);
            }
            string dll = Path.Combine(project, "bin", configuration, "net10.0", "ContraliaService.dll");

            _process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls " + Url + " --user " + User + " --password " + Password)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string line = _process.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
                throw new InvalidOperationException("The Contralia stand-in did not start (" + dll + ").");
        }

        public void Dispose()
        {
            _process.Kill();
            _process.Dispose();
        }
    }
}
