using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    /// <summary>
    /// Starts the Contralia stand-in (stubs/ContraliaService, built with the test project) on a free
    /// loopback port for the tests of one class, and stops it afterwards.
    /// </summary>
    public sealed class ContraliaStandIn : IDisposable
    {
        public const string User = "demo", Password = "secret";

        private readonly Process _process;

        public string Url { get; }

        public ContraliaStandIn()
        {
            // RestSharp encodes query strings with HttpUtility; under Mono its first use reads the
            // encoder from the web configuration, which switches ConfigurationManager to the web
            // configuration for the whole AppDomain and hides the test assembly's App.config (the
            // ServerService client endpoints PrintProcessingTests need). A set encoder skips that.
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "VALMETOR.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = typeof(ContraliaStandIn).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;
            string project = Path.Combine(root, "stubs", "ContraliaService");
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
