/*
 * States of a mailing request, from ToConfirm through transmission to acceptance and completion.
 */
namespace CALRITRA.Compagnons.VALMETOR.Models.Maileva
{
    public enum RequestStatus { ToConfirm = 0, AlreadySent = 1, Error = 2, ToTransmit = 3, Transmitted = 4, Accepted = 5, NotAccepted = 6, Finished = 7, PartiallyFinished = 8 }
}
