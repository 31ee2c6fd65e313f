namespace CALRITRA.Compagnons.Framework.Interaction
{
    /// <summary>
    /// A notification with a title and any content, handed to the view by an InteractionRequest.
    /// </summary>
    public class Notification : INotification
    {
        public string Title { get; set; }
        public object Content { get; set; }
    }
}
