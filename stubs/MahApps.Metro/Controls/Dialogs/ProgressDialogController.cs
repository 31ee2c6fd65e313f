// Stand-in for MahApps.Metro's ProgressDialogController. MahApps.Metro is not served by any registry
// here; the stand-in's progress dialog is never shown, so the controller has nothing to update or
// close.
using System.Threading.Tasks;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Controls the progress dialog DialogManager.ShowProgressAsync returned.
    /// </summary>
    public class ProgressDialogController
    {
        /// <summary>
        /// Changes the dialog's message (nothing is shown by the stand-in).
        /// </summary>
        public void SetMessage(string message)
        {
        }

        /// <summary>
        /// Closes the dialog; completes at once.
        /// </summary>
        public Task CloseAsync()
        {
            return Task.FromResult(true);
        }
    }
}
