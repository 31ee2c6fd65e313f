// Stand-in for MahApps.Metro's DialogManager.ShowProgressAsync. MahApps.Metro is not served by any
// registry here; this stand-in shows no progress dialog and hands back a controller at once, so
// the callers' work runs as it would under a real progress dialog.
using System.Threading.Tasks;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Shows the (here invisible) progress dialog of a window.
    /// </summary>
    public static class DialogManager
    {
        /// <summary>
        /// Returns an already completed task holding the controller of a progress dialog that is
        /// not shown.
        /// </summary>
        public static Task<ProgressDialogController> ShowProgressAsync(this MetroWindow window, string title, string message, bool isCancelable = false, MetroDialogSettings settings = null)
        {
            return Task.FromResult(new ProgressDialogController());
        }
    }
}
