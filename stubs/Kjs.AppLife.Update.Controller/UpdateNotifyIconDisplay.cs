// Stand-in for AppLife Update's UpdateNotifyIconDisplay. The AppLife package is not served by any
// registry here; no update is ever found by the stand-in controller, so this display shows nothing
// and only keeps its settings.
namespace Kjs.AppLife.Update.Controller
{
    /// <summary>
    /// The notification-area display of an available update.
    /// </summary>
    public class UpdateNotifyIconDisplay
    {
        public bool AutoStart { get; set; }

        public UpdateController UpdateController { get; set; }

        public string ApplicationName { get; set; }

        public bool Visible { get; set; }
    }
}
