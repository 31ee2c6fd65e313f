/*
 * Contract exposing one Raised event that carries InteractionRequestedEventArgs to its
 * subscribers.
 */
using System;


namespace CALRITRA.Compagnons.Framework.Interaction
{
    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }
}
