using System;

namespace CALRITRA.Compagnons.Framework.Interaction
{
    /// <summary>
    /// Lets a view model ask its view for an interaction: Raise hands the context to every
    /// listener of Raised, and the callback gets the context back once the listener is done.
    /// </summary>
    public class InteractionRequest<T> : IInteractionRequest where T : INotification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            Raise(context, c => { });
        }

        public void Raise(T context, Action<T> callback)
        {
            Raised?.Invoke(this, new InteractionRequestedEventArgs(context, () => callback?.Invoke(context)));
        }
    }
}
