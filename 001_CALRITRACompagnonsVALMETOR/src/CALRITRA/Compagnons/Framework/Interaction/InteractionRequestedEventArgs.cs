using System;

namespace CALRITRA.Compagnons.Framework.Interaction
{
    /// <summary>
    /// Carries the context of a requested interaction and the callback the listener runs once the
    /// interaction is over.
    /// </summary>
    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(INotification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public INotification Context { get; private set; }
        public Action Callback { get; private set; }
    }
}
