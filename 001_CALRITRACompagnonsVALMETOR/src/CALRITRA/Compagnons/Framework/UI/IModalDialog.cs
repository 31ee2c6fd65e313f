/*
 * Abstracts a modal dialog with a data context, a nullable result and a ShowDialog call.
 */
namespace CALRITRA.Compagnons.Framework.UI
{
    public interface IModalDialog
    {
        object DataContext { get; set; }
        bool? DialogResult { get; set; }

        bool? ShowDialog();
    }
}
