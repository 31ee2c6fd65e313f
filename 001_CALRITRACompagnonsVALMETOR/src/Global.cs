using System;
using System.IO;
using System.Security.Principal;

namespace CALRITRA.Compagnons.VALMETOR
{
    /// <summary>
    /// Values shared by the whole application. The user and the folders are those of the user who
    /// launched the program, read once, before any impersonation.
    /// </summary>
    public static class Global
    {
        public const string ApplicationName = "VALMETOR";

        public const string ApplicationTitle = "VALMETOR";

        /// <summary>
        /// The name of the program's client printer, the virtual printer whose jobs land in the
        /// prints folder.
        /// </summary>
        public const string ClientPrinterName = "VALMETOR";

        public static readonly string UserApplicationLauncher = WindowsIdentity.GetCurrent().Name;

        /// <summary>
        /// The application's folder (local database, prints), created when missing.
        /// </summary>
        public static readonly string ApplicationData = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CALRITRA", ApplicationName)).FullName;

        public static readonly string PrintsFolder = Path.Combine(ApplicationData, "Prints");

        /// <summary>
        /// Dialogs are animated when the application's transitions are enabled.
        /// </summary>
        public static bool AnimateDialogs
        {
            get { return Properties.Settings.Default.TransitionEnabled; }
        }

        /// <summary>
        /// The launching user's configuration, loaded at start-up.
        /// </summary>
        public static Configuration Configuration { get; set; }
    }
}
