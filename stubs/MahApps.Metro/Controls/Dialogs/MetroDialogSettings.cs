// Stand-in for MahApps.Metro's MetroDialogSettings. MahApps.Metro is not served by any registry
// here; the settings are kept but the stand-in's dialogs are not animated.
namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Settings of a dialog shown through DialogManager.
    /// </summary>
    public class MetroDialogSettings
    {
        /// <summary>Whether the dialog is animated when it opens.</summary>
        public bool AnimateShow { get; set; }

        /// <summary>Whether the dialog is animated when it closes.</summary>
        public bool AnimateHide { get; set; }
    }
}
