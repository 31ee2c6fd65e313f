/*
 * Produces test inputs for the engine. JobFiles writes a print job as an .inf of text lines beside
 * an .emf made of whole EMF images laid end to end, one per page. SmtpListener answers one SMTP
 * conversation on loopback from a pool thread and records every line the client sent, so a test
 * can search it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    /// <summary>
    /// Writes print jobs as the virtual printer does: &lt;name&gt;.inf and &lt;name&gt;.emf.
    /// </summary>
    internal static class JobFiles
    {
        /// <summary>
        /// One whole EMF: EMR_HEADER, an EMR_GDICOMMENT of 4 * number bytes (so pages differ in
        /// length), EMR_EOF.
        /// </summary>
        public static byte[] EmfPage(int number)
        {
            // Record size is 12 bytes of type, size and length plus the payload; for page 2 that
            // is 20, so nBytes comes to 88 + 20 + 20 = 128 over three records.
            int comment = 12 + 4 * number;
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write(1); w.Write(88);                                          // EMR_HEADER, nSize
            w.Write(0); w.Write(0); w.Write(100 * number); w.Write(100);      // rclBounds
            w.Write(0); w.Write(0); w.Write(2100); w.Write(2970);             // rclFrame
            w.Write(0x464D4520); w.Write(0x10000); w.Write(88 + comment + 20); w.Write(3); // signature, version, nBytes, nRecords
            w.Write((short)1); w.Write((short)0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(1000); w.Write(1000); w.Write(210); w.Write(297);         // szlDevice, szlMillimeters
            w.Write(70); w.Write(comment); w.Write(4 * number); w.Write(new byte[4 * number]); // EMR_GDICOMMENT
            w.Write(14); w.Write(20); w.Write(0); w.Write(16); w.Write(20);    // EMR_EOF
            return stream.ToArray();
        }

        /// <summary>
        /// Overwrites both files. Page i of the .emf is exactly EmfPage(i), so a reader can be
        /// checked byte for byte, and zero pages leaves the .emf empty.
        /// </summary>
        public static void Write(string dir, string name, int pages, params string[] inf)
        {
            File.WriteAllLines(Path.Combine(dir, name + ".inf"), inf);
            using (var emf = File.Create(Path.Combine(dir, name + ".emf")))
                for (int i = 1; i <= pages; i++)
                {
                    byte[] page = EmfPage(i);
                    emf.Write(page, 0, page.Length);
                }
        }
    }

    /// <summary>
    /// Loopback SMTP listener that accepts one message and keeps what the client sent.
    /// </summary>
    internal sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Task<string> session;

        public SmtpListener()
        {
            listener.Start();
            session = Task.Run(() => Serve());
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// Waits up to 10 seconds for the conversation to end by QUIT or disconnection; null means
        /// it had not ended, and a failure inside Serve surfaces here as an AggregateException.
        /// </summary>
        public string Received => session.Wait(10000) ? session.Result : null;

        private string Serve()
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (var reader = new StreamReader(stream))
            using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
            {
                var received = new StringBuilder();
                bool data = false;
                string line;
                // AutoFlush sends each CRLF-ended reply at once, since the client waits for this
                // greeting before its first command.
                writer.WriteLine("220 localhost");
                while ((line = reader.ReadLine()) != null)
                {
                    received.AppendLine(line);
                    // Inside DATA only the lone "." line gets a reply, so body lines are recorded
                    // but never read as commands; every other command, EHLO included, gets a bare
                    // 250.
                    if (data)
                    {
                        if (line == ".") { data = false; writer.WriteLine("250 OK"); }
                    }
                    else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase)) { data = true; writer.WriteLine("354 Go"); }
                    else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase)) { writer.WriteLine("221 Bye"); break; }
                    else writer.WriteLine("250 OK");
                }
                return received.ToString();
            }
        }

        public void Dispose() => listener.Stop();
    }
}
