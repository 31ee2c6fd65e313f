// Stand-in for AppLife Update's UpdateController (Kjs.AppLife.Update.Controller). The AppLife
// package is not served by any registry here and its update server cannot be had, so the stand-in
// keeps its settings and its update check completes, on the caller's synchronization context, with
// no update found and no error.
using System;
using System.ComponentModel;

namespace Kjs.AppLife.Update.Controller
{
    /// <summary>
    /// Checks the update location for an update of the application.
    /// </summary>
    public class UpdateController
    {
        public Guid ApplicationId { get; set; }

        public string PublicKeyToken { get; set; }

        public string UpdateLocation { get; set; }

        public string UpdateLocationUserName { get; set; }

        public string UpdateLocationPassword { get; set; }

        public bool EnableAutoChaining { get; set; }

        public bool UseHostAssemblyVersion { get; set; }

        public UpdateElevationType ElevationType { get; set; }

        public bool AutoDetectProxy { get; set; }

        public bool BypassProxyOnLocal { get; set; }

        /// <summary>The proxy in use; none is detected by the stand-in.</summary>
        public Uri ProxyAddress { get; set; }

        public string ProxyUserName { get; set; }

        public string ProxyDomain { get; set; }

        public string ProxyPassword { get; set; }

        /// <summary>Raised when a check started by CheckForUpdateAsync has completed.</summary>
        public event EventHandler<CheckForUpdateCompletedEventArgs> CheckForUpdateCompleted;

        /// <summary>
        /// Starts an update check; it completes with no update and no error, reported on the
        /// synchronization context of the caller.
        /// </summary>
        public void CheckForUpdateAsync()
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            operation.PostOperationCompleted(state =>
            {
                EventHandler<CheckForUpdateCompletedEventArgs> handler = CheckForUpdateCompleted;
                if (handler != null)
                    handler(this, new CheckForUpdateCompletedEventArgs(null, false, null));
            }, null);
        }
    }
}
