// Stand-in for AppLife Update's UpdateElevationType. The AppLife package is not served by any
// registry here; the stand-in never applies an update, so the value is only kept.
namespace Kjs.AppLife.Update.Controller
{
    /// <summary>
    /// How an update gets the rights to install.
    /// </summary>
    public enum UpdateElevationType
    {
        UpdaterSilentElevation
    }
}
