// Stand-in for VALMETOR's configuration server: the console host.
// Usage: ServerService.exe <configuration folder> [address]; the address defaults to the
// "Address" setting of ServerService.exe.config.
using System;
using System.Configuration;
using System.Threading;

namespace ServerService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: ServerService <configuration folder> [address]");
                return 2;
            }
            string address = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Address"];
            using (var host = ConfigurationFolderService.Open(args[0], address))
            {
                Console.WriteLine("Serving {0} at {1} (Ctrl+C stops)", args[0], address);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
                host.Close();
            }
            return 0;
        }
    }
}
