using System;
using System.Net;

namespace CALRITRA.Compagnons.VALMETOR.Models.IO
{
    /// <summary>
    /// A connection to an FTP server, with the settings of an FTPServer, on the framework's
    /// FtpWebRequest. Open logs on and lists the directory, which proves the server, the account
    /// and the data connection; Close releases the connection.
    /// </summary>
    public class FTPClient
    {
        private readonly string server;
        private readonly int port;
        private readonly bool explicitTls;
        private readonly string user;
        private readonly string password;
        private readonly bool passiveMode;
        private readonly int timeOut;
        private readonly int attempts;
        private readonly string directory;
        private readonly string proxyServer;
        private readonly int proxyPort;
        private readonly string proxyUser;
        private readonly string proxyPassword;
        private FtpWebResponse response;

        /// <param name="timeOut">In milliseconds; -1 waits without limit.</param>
        /// <param name="attempts">How many times Open tries to connect before giving up.</param>
        /// <param name="directory">The server directory Open lists; empty for the account's home.</param>
        /// <param name="proxyServer">Empty for a direct connection.</param>
        public FTPClient(string server, int port, bool explicitTls, string user, string password, bool passiveMode, int timeOut,
                         int attempts, string directory, string proxyServer, int proxyPort, string proxyUser, string proxyPassword)
        {
            this.server = server;
            this.port = port;
            this.explicitTls = explicitTls;
            this.user = user;
            this.password = password;
            this.passiveMode = passiveMode;
            this.timeOut = timeOut;
            this.attempts = attempts;
            this.directory = directory;
            this.proxyServer = proxyServer;
            this.proxyPort = proxyPort;
            this.proxyUser = proxyUser;
            this.proxyPassword = proxyPassword;
        }

        /// <summary>
        /// Connects and logs on; throws the last WebException when every attempt failed.
        /// </summary>
        public void Open()
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new UriBuilder(Uri.UriSchemeFtp, server, port, directory ?? "").Uri);
                    request.Method = WebRequestMethods.Ftp.ListDirectory;
                    request.EnableSsl = explicitTls;
                    request.UsePassive = passiveMode;
                    request.Timeout = timeOut;
                    request.Credentials = new NetworkCredential(user, password);
                    // The connection is not kept for later requests: closing the response ends it.
                    request.KeepAlive = false;
                    request.Proxy = string.IsNullOrWhiteSpace(proxyServer) ? null : new WebProxy(proxyServer, proxyPort) { Credentials = string.IsNullOrWhiteSpace(proxyUser) ? null : new NetworkCredential(proxyUser, proxyPassword) };

                    response = (FtpWebResponse)request.GetResponse();
                    return;
                }
                catch (WebException)
                {
                    if (attempt >= attempts)
                        throw;
                }
            }
        }

        /// <summary>
        /// Closes the connection; does nothing when Open did not succeed.
        /// </summary>
        public void Close()
        {
            if (response != null)
            {
                response.Close();
                response = null;
            }
        }
    }
}
