/*
 * Contract for a notification with a settable string title and arbitrary object content.
 */
namespace CALRITRA.Compagnons.Framework.Interaction
{
    public interface INotification
    {
        string Title { get; set; }
        object Content { get; set; }
    }
}
