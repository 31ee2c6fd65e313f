using System;
using System.Net;

namespace CALRITRA.Compagnons.VALMETOR
{
    /// <summary>
    /// Start-up helpers of the application.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Adds every TLS version this framework knows to the protocols offered by the process's
        /// connections; a version the system refuses is left out.
        /// </summary>
        public static void HandleAvailableTlsVersions()
        {
            foreach (SecurityProtocolType protocol in Enum.GetValues(typeof(SecurityProtocolType)))
            {
                if (!protocol.ToString().StartsWith("Tls", StringComparison.Ordinal))
                    continue;
                try
                {
                    ServicePointManager.SecurityProtocol |= protocol;
                }
                catch (NotSupportedException)
                { }
            }
        }
    }
}
